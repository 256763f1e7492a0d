/*
 * Shows one signal of a free text log setting entry, either its condition or its output, and lets
 * the user replace it through a selection dialog. Detail_No (1-based) and IsJoken pick the entry.
 * OnApplyTemplate turns the number into a 0-based index into
 * MainWindow.m_CommonData.logFreeTextSettingData.set_1block and puts the entry's signal_joken or
 * signal_memo into SigSeleList. Both template labels share the hover handlers, which recolour the
 * background, and the click handler. On a click, the handler opens WinSigSelect_Func for a
 * condition or SelItemWindow_Memo otherwise, and writes the result back into the shared setting
 * data. Detail_No and IsJoken must be set before the template is applied, because the index is
 * computed only there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WelvaVia.Forms;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// Custom_LogFreeTextSetting_Cond.xaml の相互作用ロジック
    /// </summary>
    public class Custom_LogFreeTextSetting_Cond : Control
    {
        /// <summary>
        /// 0オリジンの明細番号
        /// </summary>
        private int _Detail_No;

        #region [IsJoken]
        /// <summary>
        /// コントロールのDependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsJokenProperty =
            DependencyProperty.Register("IsJoken", typeof(bool), typeof(Custom_LogFreeTextSetting_Cond));
        /// <summary>
        /// フリコメ編集における条件、出力に関するユーザーコントロールです
        /// </summary>
        public bool IsJoken
        {
            // IsJoken is registered without a default, so it reads false until set, which selects
            // the signal_memo path in both OnApplyTemplate and Sig_MouseDown.
            get { return (bool)GetValue(IsJokenProperty); }
            set { SetValue(IsJokenProperty, value); }
        }
        #endregion

        #region [Detail_No]
        /// <summary>
        /// コントロールのDependencyProperty
        /// </summary>
        public static readonly DependencyProperty Detail_NoProperty =
            DependencyProperty.Register("Detail_No", typeof(int), typeof(Custom_LogFreeTextSetting_Cond));
        /// <summary>
        /// フリコメ設定の値
        /// </summary>
        public int Detail_No
        {
            // Holds the 1-based entry number; OnApplyTemplate subtracts one, so valid values start
            // at 1 and go up to the length of set_1block.
            get { return (int)GetValue(Detail_NoProperty); }
            set { SetValue(Detail_NoProperty, value); }
        }
        #endregion

        #region [Title]
        /// <summary>
        /// コントロールのDependencyProperty
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(Custom_LogFreeTextSetting_Cond));
        /// <summary>
        /// プロパティウィンドウのメインテキストの値
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region [SigSeleList]
        /// <summary>
        /// コントロールのDependencyProperty
        /// </summary>
        public static readonly DependencyProperty SigSeleListProperty =
            DependencyProperty.Register("SigSeleList", typeof(WinSigSelect_Func.sigsele_lst_class), typeof(Custom_LogFreeTextSetting_Cond),
            new PropertyMetadata(null));
        /// <summary>
        /// プロパティウィンドウの値
        /// </summary>
        public WinSigSelect_Func.sigsele_lst_class SigSeleList
        {
            // OnApplyTemplate assigns the selected entry's signal object here, but Sig_MouseDown
            // reads the entry again from the shared data rather than through this property.
            get { return (WinSigSelect_Func.sigsele_lst_class)GetValue(SigSeleListProperty); }
            set { SetValue(SigSeleListProperty, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 静的コンストラクタ
        /// DefaultStyleKeyプロパティの上書き
        /// </summary>
        static Custom_LogFreeTextSetting_Cond()
        {
            // Points the default style key at this type, so WPF looks up the template keyed by
            // Custom_LogFreeTextSetting_Cond; the GetTemplateChild lookups in OnApplyTemplate
            // depend on that template's named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Custom_LogFreeTextSetting_Cond), new FrameworkPropertyMetadata(typeof(Custom_LogFreeTextSetting_Cond)));
        }
        #endregion Constructors

        #region Internal Methods

        #region [イベント設定]
        /// <summary>
        /// ControlTemplateが、作成された時に呼ばれます
        /// コントロールイベントの作成処理
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The index is derived here, once per template application, and both this method and
            // Sig_MouseDown use it; e.g. Detail_No 3 gives _Detail_No 2, the third element of
            // set_1block.
            base.OnApplyTemplate();
            //0オリジン
            _Detail_No = Detail_No - 1;
            //作成イベント
            Label _lbl_SigSelect1_Bar = this.GetTemplateChild("lbl_SigSelect1_Bar") as Label;
            // The template must provide a Label with this name; if it does not, the as-cast yields
            // null and the subscription throws.
            _lbl_SigSelect1_Bar.MouseEnter += new MouseEventHandler(Sig_MouseEnter);
            _lbl_SigSelect1_Bar.MouseLeave += new MouseEventHandler(Sig_MouseLeave);
            _lbl_SigSelect1_Bar.MouseDown += new MouseButtonEventHandler(Sig_MouseDown);
            //onoffイベント
            Label _lbl_OnOff1_Bar = this.GetTemplateChild("lbl_OnOff1_Bar") as Label;
            // The ON/OFF label gets the same three handlers, so clicking either label opens the
            // same dialog for the same entry.
            _lbl_OnOff1_Bar.MouseDown += new MouseButtonEventHandler(Sig_MouseDown);
            _lbl_OnOff1_Bar.MouseEnter += new MouseEventHandler(Sig_MouseEnter);
            _lbl_OnOff1_Bar.MouseLeave += new MouseEventHandler(Sig_MouseLeave);
            //表示情報
            TextBox _lbl_SigSelect1_Bar_txt = this.GetTemplateChild("lbl_SigSelect1_Bar_txt") as TextBox;
            TextBox _lbl_SigSelect1_Memo_Bar = this.GetTemplateChild("lbl_SigSelect1_Memo_Bar") as TextBox;
            // IsJoken chooses which of the entry's two signal objects this control shows:
            // signal_joken when true, signal_memo when false.
            if (IsJoken)
            {
                SigSeleList = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[_Detail_No].signal_joken;
            }
            else
            {
                SigSeleList = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[_Detail_No].signal_memo;
            }

        }
        #endregion

        #endregion Internal Events

        #region Private Event


        /// <summary>
        /// マウスが離れた時に呼ばれる
        /// 色を元に戻す
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        void Sig_MouseLeave(object sender, MouseEventArgs e)
        {
            // Matches the exact runtime type name, not inheritance, so any sender that is not
            // exactly a Label is treated as a TextBlock; the colour is reset to opaque white.
            if (sender.GetType().Name == "Label")
            {
                ((Label)sender).Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            else
            {
                ((TextBlock)sender).Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }

        }

        /// <summary>
        /// マウスが触れた時に呼ばれる。
        /// マウスの背景色を水色にする
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        void Sig_MouseEnter(object sender, MouseEventArgs e)
        {
            //背景色を水色
            if (sender.GetType().Name == "Label")
            {
                ((Label)sender).Background = new SolidColorBrush(Color.FromArgb(255, 143, 170, 220));
            }
            else
            {
                ((TextBlock)sender).Background = new SolidColorBrush(Color.FromArgb(255, 143, 170, 220));
            }
        }

        /// <summary>
        /// 条件の値をクリックした時に条件選択画面を呼び出す＋押したもの以外は押せないように
        /// もう片方のラベルは当たり判定を消す
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントデータ</param>
        void Sig_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //信号の初期信号
            WinSigSelect_Func.sigsele_lst_class SigSele;
            //Programデータの更新
            if (IsJoken)
            {
                // A condition click edits the signal through WinSigSelect_Func. The dialog starts
                // from a fresh list object that copies the stored name, tag kind, tag number and
                // ON/OFF number but leaves signalitem null.
                SigSele = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[_Detail_No].signal_joken;
                WinSigSelect_Func sigsele_var = new WinSigSelect_Func(new WinSigSelect_Func.sigsele_lst_class()
                {
                    signalitem = null,
                    WinSigSele_text = SigSele.Signal,
                    Tag_Kind = SigSele.Tag_Kind,
                    Tag_Num = SigSele.Tag_Num,
                    ONOFF_Num = SigSele.ONOFF_Num
                });
                // Makes the dialog owned by the main window; ShowDialog blocks until it closes.
                sigsele_var.Owner = Common.main;
                sigsele_var.ShowDialog();
                // A null signalitem after the dialog closes counts as no selection, and the stored
                // entry is left as it was.
                if (sigsele_var.signal.signalitem != null)
                {
                    // Copies the chosen item, its name and memo, and the dialog's tag kind, tag
                    // number and ON/OFF number into the stored entry.
                    SigSele.signalitem = sigsele_var.signal.signalitem;
                    SigSele.Signal = sigsele_var.signal.signalitem.strName;
                    SigSele.ONOFF_Num = sigsele_var.signal.ONOFF_Num;
                    SigSele.Signal = sigsele_var.signal.signalitem.strName;
                    SigSele.MEMO = sigsele_var.signal.signalitem.strMemo;
                    SigSele.Tag_Kind = sigsele_var.signal.Tag_Kind;
                    SigSele.Tag_Num = sigsele_var.signal.Tag_Num;
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[_Detail_No].signal_joken.signalitem 
                        = sigsele_var.signal.signalitem;
                }
            }
            else
            {
                // The memo path uses SelItemWindow_Memo instead; the clicked label is disabled
                // while that dialog is open and re-enabled once it closes.
                SigSele = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[_Detail_No].signal_memo;
                Label label = (Label)sender;
                label.IsEnabled = false;
                //SelectedItem、item番号を設定
                int item=0;

                // Maps the stored Tag_Kind to the nType number the selection window uses; e.g.
                // Tag_Kind 5 gives 9 and 28 gives 22, and a kind not listed leaves item at 0.
                if (SigSele.Tag_Kind == 1)
                 { item = 1; }
                else if (SigSele.Tag_Kind == 2)
                 { item = 2; }
                else if (SigSele.Tag_Kind == 3)
                 { item = 3; }
                else if (SigSele.Tag_Kind == 5)
                 { item = 9; }
                else if (SigSele.Tag_Kind == 4)
                 { item = 8; }
                else if (SigSele.Tag_Kind == 8)
                 { item = 10; }
                else if (SigSele.Tag_Kind == 9)
                 { item = 11; }
                else if (SigSele.Tag_Kind == 10)
                 { item = 13; }
                else if (SigSele.Tag_Kind == 6)
                 { item = 4; }
                else if (SigSele.Tag_Kind == 7)
                 { item = 12; }
                else if (SigSele.Tag_Kind == 14)
                 { item = 14; }
                else if (SigSele.Tag_Kind == 28)
                 { item = 22; }

                //値の設定に使用する構造体
                SelectedItem NewselItem = new SelectedItem() { nType = item, nID = SigSele.Tag_Num - 1, signalitem = SigSele.signalitem };
                //親フォームのプログラムデータ
                ProgramData parent_default = new ProgramData() { selItemOnItem1 = NewselItem };

                //オフ条件設定画面
                SelItemWindow_Memo selItemWindow_memo = new SelItemWindow_Memo(SelItemWindow.DispType.OnSelItem1, parent_default);
                // The window starts from nID = Tag_Num - 1, so Tag_Num 1 becomes nID 0. It
                // receives the item as the parent's selItemOnItem1, opens in OnSelItem1 mode and
                // blocks until closed.
                selItemWindow_memo.ShowDialog();
                // A null NewselItem means the window closed without a choice, and the entry keeps
                // its values.
                if (selItemWindow_memo.NewselItem != null)
                {
                    SigSele.signalitem = selItemWindow_memo.NewselItem.signalitem;
                    SigSele.Signal = selItemWindow_memo.NewselItem.signalitem.strName;
                    SigSele.MEMO = selItemWindow_memo.NewselItem.signalitem.strMemo;
                    bool rt;
                    // The command builder gets the number back in 1-based form as nID + 1 and
                    // reports through rt.
                    string CtCom = CommandConvert_Write.ONCommand_ONCondition(selItemWindow_memo.NewselItem, selItemWindow_memo.NewselItem.nID + 1, out rt);
                    // The first two characters of the returned command are read as hexadecimal
                    // into Tag_Kind and the next four into Tag_Num; e.g. a command starting
                    // "0A0012" gives Tag_Kind 10 and Tag_Num 18. The string needs at least six
                    // characters.
                    SigSele.Tag_Kind = Convert.ToInt32(CtCom.Substring(0, 2), 16);
                    
                    SigSele.Tag_Num = Convert.ToInt32(CtCom.Substring(2, 4), 16);
                    // When rt is true, nType 10, 11 and 13 replace the parsed kind with 8, 9 and
                    // 10. This is the reverse of the Tag_Kind to item mapping above, so the next
                    // click rebuilds the same nType.
                    if (rt)
                    {
                        if (selItemWindow_memo.NewselItem.nType == 10)
                        {
                            SigSele.Tag_Kind = 8;
                        }
                        else if (selItemWindow_memo.NewselItem.nType == 11)
                        {
                            SigSele.Tag_Kind = 9;
                        }
                        else if (selItemWindow_memo.NewselItem.nType == 13)
                        {
                            SigSele.Tag_Kind = 10;
                        }

                    }
                }

                label.IsEnabled = true;
            }
            // Runs after both paths, including when the dialog closed without a selection.
            MainWindow.undo_redo_setting();
        }

        #endregion


    }
}
