/*
 * Pairs each write to a shared display value of the DataChenge class with a change notification:
 * each public Set_ method takes one argument, stores it in the member of the matching name, and
 * then calls RaisePropertyChanged with that name as a string literal. The values are check states,
 * texts, images, visibility flags and panel sizes, grouped by region into the Func_tima, counta,
 * multi, free, serial and barcode sets. No setter compares, validates or converts its argument,
 * and none writes more than one member. The notification therefore fires on each call, even when
 * the value is unchanged, null, empty or zero. Because the write comes before the notification, a
 * handler that reads the member while handling it sees the new value.
 */
using System.Xml.Serialization;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using static WelvaVia.Common;

namespace WelvaVia
{
    public partial class Common
    {
        #region 共通クラス定義

        #region データ共有用 四時限関数
        public partial class DataChenge : INotifyPropertyChanged
        {
            #region 単発処理  Function_Timing_訓練起動 チェックボックス使用可否
            /// <summary>
            /// Stores the check state for Func_tima_Rbtn4_Check and announces it. The assignment
            /// runs before RaisePropertyChanged, so a handler that reads the member back during the
            /// notification already gets the new bool. With the two lines swapped, that handler
            /// would read the old value.
            /// </summary>
            public void Set_Func_tima_Rbtn4_Check(bool _Data)
            {
                Func_tima_Rbtn4_Check = _Data;
                // The name is a plain string literal, so the compiler does not tie it to the
                // member. If Func_tima_Rbtn4_Check is renamed without editing this text, the
                // notification goes out under a name that no longer matches the member.
                RaisePropertyChanged("Func_tima_Rbtn4_Check");
            }
            /// <summary>
            /// Same write-then-notify shape for Rbtn5. There is no comparison with the current
            /// value, so calling this twice with true raises two notifications, and calling it with
            /// false still raises one.
            /// </summary>
            public void Set_Func_tima_Rbtn5_Check(bool _Data)
            {
                Func_tima_Rbtn5_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn5_Check");
            }
            /// <summary>
            /// Rbtn6 and Rbtn7 follow the identical shape. Each setter writes only its own member,
            /// so nothing in these setters clears or changes the other check values when one is
            /// set.
            /// </summary>
            public void Set_Func_tima_Rbtn6_Check(bool _Data)
            {
                Func_tima_Rbtn6_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn6_Check");
            }
            public void Set_Func_tima_Rbtn7_Check(bool _Data)
            {
                Func_tima_Rbtn7_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn7_Check");
            }
            #endregion

            #region 単発処理  Function_Timing_訓練起動 グループボックスのエラー発生
            /// <summary>
            /// Stores the group-box text as given. A null or empty string is not trimmed, replaced
            /// or rejected, so whatever the caller passes is exactly what a reader of
            /// Func_tima_grpBox1_Text gets after the notification.
            /// </summary>
            public void Set_Func_tima_grpBox1_Text(string _Data)
            {
                Func_tima_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_tima_grpBox1_Text");
            }
            #endregion

            #region 単発処理  Function_Timing_訓練起動 グループボックスのエラー発生
            /// <summary>
            /// A separate setter for the grpBox2 text, and it raises only its own name. A caller
            /// that changes both group-box texts has to call both setters, which produces one
            /// notification each.
            /// </summary>
            public void Set_Func_tima_grpBox2_Text(string _Data)
            {
                Func_tima_grpBox2_Text = _Data;
                RaisePropertyChanged("Func_tima_grpBox2_Text");
            }
            #endregion

            #region 未定義
            /// <summary>
            /// Writes Func_tima_grpBox3_Text, then raises that name. Like every setter here it
            /// returns void and reports nothing back, so the caller cannot tell from the call
            /// whether any listener reacted.
            /// </summary>
            public void Set_Func_tima_grpBox3_Text(string _Data)
            {
                Func_tima_grpBox3_Text = _Data;
                RaisePropertyChanged("Func_tima_grpBox3_Text");
            }
            #endregion

            #region 単発処理  Function_Count_カウンタ取得 画像貼り付け
            /// <summary>
            /// Stores the BitmapImage reference itself. Because BitmapImage is a reference type,
            /// the member and the caller hold the same object, and later changes made through the
            /// caller's reference are not announced unless this setter runs again. Passing null
            /// stores null and still raises the notification.
            /// </summary>
            public void Set_Func_counta_img1_Image(BitmapImage _Data)
            {
                Func_counta_img1_Image = _Data;
                RaisePropertyChanged("Func_counta_img1_Image");
            }
            #endregion

            #region 単発処理  Function_Count_カウンタ取得 ラジオボタンの値貼り付け
            /// <summary>
            /// Caption setter for counta Rbtn1. Caption and check state are kept in separate
            /// members with separate setters (see Set_Func_counta_Rbtn1_Check below), so changing
            /// the caption leaves the check state as it was.
            /// </summary>
            public void Set_Func_counta_Rbtn1_Text(string _Data)
            {
                Func_counta_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_counta_Rbtn1_Text");
            }
            /// <summary>
            /// Same as the Rbtn1 caption setter, but writes Func_counta_Rbtn2_Text. The two
            /// captions are independent, so setting one does not reset the other.
            /// </summary>
            public void Set_Func_counta_Rbtn2_Text(string _Data)
            {
                Func_counta_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_counta_Rbtn2_Text");
            }
            #endregion

            #region 単発処理  Function_Count_カウンタ取得 ラベルの値貼り付け
            /// <summary>
            /// First of thirteen counta label setters, lbl1 through lbl13, each tied to one member
            /// and one name literal. The literal is typed by hand, so raising
            /// "Func_counta_lbl3_Text" from the lbl4 setter would still compile. Keep the literal
            /// and the assigned member identical when adding or editing one.
            /// </summary>
            public void Set_Func_counta_lbl1_Text(string _Data)
            {
                Func_counta_lbl1_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl1_Text");
            }
            /// <summary>
            /// Only a string is accepted; no overload takes a number. A caller holding an int must
            /// convert it first, for example passing 42 as "42".
            /// </summary>
            public void Set_Func_counta_lbl2_Text(string _Data)
            {
                Func_counta_lbl2_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl2_Text");
            }
            public void Set_Func_counta_lbl3_Text(string _Data)
            {
                Func_counta_lbl3_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl3_Text");
            }
            public void Set_Func_counta_lbl4_Text(string _Data)
            {
                Func_counta_lbl4_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl4_Text");
            }
            /// <summary>
            /// Each call raises exactly one notification. Updating all thirteen labels therefore
            /// takes thirteen calls and raises thirteen notifications, one per name, in the order
            /// the calls are made.
            /// </summary>
            public void Set_Func_counta_lbl5_Text(string _Data)
            {
                Func_counta_lbl5_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl5_Text");
            }
            public void Set_Func_counta_lbl6_Text(string _Data)
            {
                Func_counta_lbl6_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl6_Text");
            }
            public void Set_Func_counta_lbl7_Text(string _Data)
            {
                Func_counta_lbl7_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl7_Text");
            }
            public void Set_Func_counta_lbl8_Text(string _Data)
            {
                Func_counta_lbl8_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl8_Text");
            }
            /// <summary>
            /// No setter here reads any other member, so the order in which lbl9 and its neighbours
            /// are set does not change what ends up stored. It only changes the order in which the
            /// notifications are raised.
            /// </summary>
            public void Set_Func_counta_lbl9_Text(string _Data)
            {
                Func_counta_lbl9_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl9_Text");
            }
            public void Set_Func_counta_lbl10_Text(string _Data)
            {
                Func_counta_lbl10_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl10_Text");
            }
            public void Set_Func_counta_lbl11_Text(string _Data)
            {
                Func_counta_lbl11_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl11_Text");
            }
            public void Set_Func_counta_lbl12_Text(string _Data)
            {
                Func_counta_lbl12_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl12_Text");
            }
            /// <summary>
            /// lbl13 is the highest-numbered counta label setter in this class. It follows the same
            /// rule: the string is stored unchanged, then its name is announced.
            /// </summary>
            public void Set_Func_counta_lbl13_Text(string _Data)
            {
                Func_counta_lbl13_Text = _Data;
                RaisePropertyChanged("Func_counta_lbl13_Text");
            }
            #endregion

            #region 単発処理  Function_Count_カウンタ取得 グループボックスのテキスト貼り付け
            /// <summary>
            /// Group-box text setters grpBox1 to grpBox4 for the counta set. Despite the similar
            /// numbering, they write members separate from the Func_tima group-box setters above,
            /// so setting one series does not affect the other.
            /// </summary>
            public void Set_Func_counta_grpBox1_Text(string _Data)
            {
                Func_counta_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_counta_grpBox1_Text");
            }
            public void Set_Func_counta_grpBox2_Text(string _Data)
            {
                Func_counta_grpBox2_Text = _Data;
                RaisePropertyChanged("Func_counta_grpBox2_Text");
            }

            /// <summary>
            /// Same pattern for grpBox3. A null argument is stored as null, since nothing guards
            /// against it.
            /// </summary>
            public void Set_Func_counta_grpBox3_Text(string _Data)
            {
                Func_counta_grpBox3_Text = _Data;
                RaisePropertyChanged("Func_counta_grpBox3_Text");
            }

            public void Set_Func_counta_grpBox4_Text(string _Data)
            {
                Func_counta_grpBox4_Text = _Data;
                RaisePropertyChanged("Func_counta_grpBox4_Text");
            }
            #endregion

            #region 単発処理  Function_Count_カウンタ取得 ラジオボタンチェック状態貼り付け
            /// <summary>
            /// Stores the check state for counta Rbtn1. Setting Rbtn1 to true does not set Rbtn2 to
            /// false here. If the two are meant to be exclusive, the caller has to call both
            /// setters.
            /// </summary>
            public void Set_Func_counta_Rbtn1_Check(bool _Data)
            {
                Func_counta_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_counta_Rbtn1_Check");
            }
            /// <summary>
            /// Counterpart for Rbtn2. It likewise writes only its own bool and raises only its own
            /// name.
            /// </summary>
            public void Set_Func_counta_Rbtn2_Check(bool _Data)
            {
                Func_counta_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_counta_Rbtn2_Check");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 画像貼り付け
            /// <summary>
            /// Image setter for the multi set, with the same rules as Set_Func_counta_img1_Image:
            /// the reference is stored rather than a copy, null is accepted, and the notification
            /// fires on every call.
            /// </summary>
            public void Set_Func_multi_img1_Image(BitmapImage _Data)
            {
                Func_multi_img1_Image = _Data;
                RaisePropertyChanged("Func_multi_img1_Image");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 ラジオボタン
            /// <summary>
            /// First of four caption setters for the multi radio buttons, Rbtn1 to Rbtn4. Their
            /// check states are set through the four matching _Check setters further down, not
            /// here.
            /// </summary>
            public void Set_Func_multi_Rbtn1_Text(string _Data)
            {
                Func_multi_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_multi_Rbtn1_Text");
            }
            public void Set_Func_multi_Rbtn2_Text(string _Data)
            {
                Func_multi_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_multi_Rbtn2_Text");
            }
            public void Set_Func_multi_Rbtn3_Text(string _Data)
            {
                Func_multi_Rbtn3_Text = _Data;
                RaisePropertyChanged("Func_multi_Rbtn3_Text");
            }
            public void Set_Func_multi_Rbtn4_Text(string _Data)
            {
                Func_multi_Rbtn4_Text = _Data;
                RaisePropertyChanged("Func_multi_Rbtn4_Text");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 ラベル
            /// <summary>
            /// The only multi label setter in this class; it writes Func_multi_lbl1_Text.
            /// </summary>
            public void Set_Func_multi_lbl1_Text(string _Data)
            {
                Func_multi_lbl1_Text = _Data;
                RaisePropertyChanged("Func_multi_lbl1_Text");
            }
            #endregion

            #region 未定義
            /// <summary>
            /// Writes Func_free_lbl1_Text. It sits among the multi setters but belongs by name to
            /// the free set, alongside the free image, radio and button setters further down.
            /// </summary>
            public void Set_Func_free_lbl1_Text(string _Data)
            {
                Func_free_lbl1_Text = _Data;
                RaisePropertyChanged("Func_free_lbl1_Text");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 グループボックス
            /// <summary>
            /// Two group-box text setters for the multi set. Each stores its string as given and
            /// announces only that one name.
            /// </summary>
            public void Set_Func_multi_grpBox1_Text(string _Data)
            {
                Func_multi_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_multi_grpBox1_Text");
            }
            public void Set_Func_multi_grpBox2_Text(string _Data)
            {
                Func_multi_grpBox2_Text = _Data;
                RaisePropertyChanged("Func_multi_grpBox2_Text");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 チェックボックス
            /// <summary>
            /// The in, out and flg check-all values each have their own bool setter. Setting
            /// Func_multi_in_check_all to true writes only that member; no Rbtn or cmb value is
            /// touched by this call.
            /// </summary>
            public void Set_Func_multi_in_check_all(bool _Data)
            {
                Func_multi_in_check_all = _Data;
                RaisePropertyChanged("Func_multi_in_check_all");
            }
            public void Set_Func_multi_out_check_all(bool _Data)
            {
                Func_multi_out_check_all = _Data;
                RaisePropertyChanged("Func_multi_out_check_all");
            }
            public void Set_Func_multi_flg_check_all(bool _Data)
            {
                Func_multi_flg_check_all = _Data;
                RaisePropertyChanged("Func_multi_flg_check_all");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 ラジオボタンチェック状態貼り付け
            /// <summary>
            /// Check-state setters for multi Rbtn1 to Rbtn4. They do not enforce that only one is
            /// true; setting Rbtn1 leaves Rbtn2 to Rbtn4 as they were.
            /// </summary>
            public void Set_Func_multi_Rbtn1_Check(bool _Data)
            {
                Func_multi_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_multi_Rbtn1_Check");
            }
            public void Set_Func_multi_Rbtn2_Check(bool _Data)
            {
                Func_multi_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_multi_Rbtn2_Check");
            }
            public void Set_Func_multi_Rbtn3_Check(bool _Data)
            {
                Func_multi_Rbtn3_Check = _Data;
                RaisePropertyChanged("Func_multi_Rbtn3_Check");
            }
            public void Set_Func_multi_Rbtn4_Check(bool _Data)
            {
                Func_multi_Rbtn4_Check = _Data;
                RaisePropertyChanged("Func_multi_Rbtn4_Check");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 コンボボックスの要素貼り付け
            /// <summary>
            /// The combo-box text for in, out and flg is paired with a _Visi bool. Text and
            /// visibility are independent members, so the text can be changed while the flag is
            /// false, and hiding it leaves the stored text in place.
            /// </summary>
            public void Set_Func_multi_cmb_in_text(string _Data)
            {
                Func_multi_cmb_in_text = _Data;
                RaisePropertyChanged("Func_multi_cmb_in_text");
            }
            /// <summary>
            /// Stores a plain bool, not a System.Windows.Visibility value. Any conversion to
            /// Visibility has to happen wherever the member is read.
            /// </summary>
            public void Set_Func_multi_cmb_in_text_Visi(bool _Data)
            {
                Func_multi_cmb_in_text_Visi = _Data;
                RaisePropertyChanged("Func_multi_cmb_in_text_Visi");
            }
            /// <summary>
            /// Out text setter; like the in pair above, changing it raises only
            /// "Func_multi_cmb_out_text" and not the matching _Visi name.
            /// </summary>
            public void Set_Func_multi_cmb_out_text(string _Data)
            {
                Func_multi_cmb_out_text = _Data;
                RaisePropertyChanged("Func_multi_cmb_out_text");
            }
            public void Set_Func_multi_cmb_out_text_Visi(bool _Data)
            {
                Func_multi_cmb_out_text_Visi = _Data;
                RaisePropertyChanged("Func_multi_cmb_out_text_Visi");
            }
            public void Set_Func_multi_cmb_flg_text(string _Data)
            {
                Func_multi_cmb_flg_text = _Data;
                RaisePropertyChanged("Func_multi_cmb_flg_text");
            }
            public void Set_Func_multi_cmb_flg_text_Visi(bool _Data)
            {
                Func_multi_cmb_flg_text_Visi = _Data;
                RaisePropertyChanged("Func_multi_cmb_flg_text_Visi");
            }
            /// <summary>
            /// cmb_1 and cmb_2 have text setters but no _Visi counterparts in this file.
            /// </summary>
            public void Set_Func_multi_cmb_1_text(string _Data)
            {
                Func_multi_cmb_1_text = _Data;
                RaisePropertyChanged("Func_multi_cmb_1_text");
            }
            public void Set_Func_multi_cmb_2_text(string _Data)
            {
                Func_multi_cmb_2_text = _Data;
                RaisePropertyChanged("Func_multi_cmb_2_text");
            }
            #endregion

            #region 単発処理  Function_Count_マルチ入力 パネルサイズ貼り付け
            /// <summary>
            /// Four int setters for pnl3 sizes, split into width and height for the _t and _f
            /// variants. No range check is made, so 0 or a negative number is stored and announced
            /// as given: passing -1 makes Func_multi_tab_pnl3_width_t equal -1.
            /// </summary>
            public void Set_Func_multi_tab_pnl3_width_t(int _Data)
            {
                Func_multi_tab_pnl3_width_t = _Data;
                RaisePropertyChanged("Func_multi_tab_pnl3_width_t");
            }
            public void Set_Func_multi_tab_pnl3_height_t(int _Data)
            {
                Func_multi_tab_pnl3_height_t = _Data;
                RaisePropertyChanged("Func_multi_tab_pnl3_height_t");
            }
            /// <summary>
            /// The _f pair is independent of the _t pair. Setting width_t does not touch width_f,
            /// so a caller that keeps both in step must call both setters.
            /// </summary>
            public void Set_Func_multi_tab_pnl3_width_f(int _Data)
            {
                Func_multi_tab_pnl3_width_f = _Data;
                RaisePropertyChanged("Func_multi_tab_pnl3_width_f");
            }
            public void Set_Func_multi_tab_pnl3_height_f(int _Data)
            {
                Func_multi_tab_pnl3_height_f = _Data;
                RaisePropertyChanged("Func_multi_tab_pnl3_height_f");
            }
            #endregion

            #region 単発処理  Function_カウンタ取得 画像貼り付け
            /// <summary>
            /// Image setter for the free set. As with the other image setters, the BitmapImage
            /// reference is stored directly and null is accepted.
            /// </summary>
            public void Set_Func_free_img1_Image(BitmapImage _Data)
            {
                Func_free_img1_Image = _Data;
                RaisePropertyChanged("Func_free_img1_Image");
            }
            #endregion

            #region 単発処理  Function_カウンタ取得 ラジオボタン
            /// <summary>
            /// Caption setters for free Rbtn1 and Rbtn2. They write text only; the check states
            /// have their own setters below.
            /// </summary>
            public void Set_Func_free_Rbtn1_Text(string _Data)
            {
                Func_free_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_free_Rbtn1_Text");
            }
            public void Set_Func_free_Rbtn2_Text(string _Data)
            {
                Func_free_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_free_Rbtn2_Text");
            }
            #endregion

            #region 単発処理  Function_カウンタ取得 ラジオボタンチェック状態貼り付け
            /// <summary>
            /// Check-state setter for free Rbtn1. Setting it does not change Func_free_Rbtn2_Check,
            /// so any exclusivity between the two is up to the caller.
            /// </summary>
            public void Set_Func_free_Rbtn1_Check(bool _Data)
            {
                Func_free_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_free_Rbtn1_Check");
            }
            public void Set_Func_free_Rbtn2_Check(bool _Data)
            {
                Func_free_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_free_Rbtn2_Check");
            }
            #endregion

            #region 単発処理  Function_カウンタ取得 タイトルボタン
            /// <summary>
            /// The free set's only button setter here; it stores the caption string for btn1 and
            /// announces it.
            /// </summary>
            public void Set_Func_free_btn1_Text(string _Data)
            {
                Func_free_btn1_Text = _Data;
                RaisePropertyChanged("Func_free_btn1_Text");
            }
            #endregion

            #region 未定義
            /// <summary>
            /// Stores the given string in a and raises the name "a", with the same
            /// write-then-notify order as the rest of the class.
            /// </summary>
            public void Set_a(string _Data)
            {
                a = _Data;
                RaisePropertyChanged("a");
            }
            #endregion
            #region 単発処理  Function_Serial_固定部設定
            /// <summary>
            /// First of twenty-two serial combo text setters, named comb2_1 through comb6_2. Rows 2
            /// to 5 each have entries 1 to 5, and row 6 has entries 1 and 2. Each writes one string
            /// member and raises its own name.
            /// </summary>
            public void Set_Func_serial_set_comb2_1_Text(string _Data)
            {
                Func_serial_set_comb2_1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb2_1_Text");
            }
            public void Set_Func_serial_set_comb2_2_Text(string _Data)
            {
                Func_serial_set_comb2_2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb2_2_Text");
            }
            public void Set_Func_serial_set_comb2_3_Text(string _Data)
            {
                Func_serial_set_comb2_3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb2_3_Text");
            }
            public void Set_Func_serial_set_comb2_4_Text(string _Data)
            {
                Func_serial_set_comb2_4_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb2_4_Text");
            }
            public void Set_Func_serial_set_comb2_5_Text(string _Data)
            {
                Func_serial_set_comb2_5_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb2_5_Text");
            }
            /// <summary>
            /// Row 3 begins here. Its five setters are independent of row 2, so setting comb3_1
            /// leaves comb2_1 unchanged.
            /// </summary>
            public void Set_Func_serial_set_comb3_1_Text(string _Data)
            {
                Func_serial_set_comb3_1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb3_1_Text");
            }
            public void Set_Func_serial_set_comb3_2_Text(string _Data)
            {
                Func_serial_set_comb3_2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb3_2_Text");
            }
            public void Set_Func_serial_set_comb3_3_Text(string _Data)
            {
                Func_serial_set_comb3_3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb3_3_Text");
            }
            public void Set_Func_serial_set_comb3_4_Text(string _Data)
            {
                Func_serial_set_comb3_4_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb3_4_Text");
            }
            public void Set_Func_serial_set_comb3_5_Text(string _Data)
            {
                Func_serial_set_comb3_5_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb3_5_Text");
            }
            /// <summary>
            /// Row 4 setters follow the same pattern, with no validation of the text passed.
            /// </summary>
            public void Set_Func_serial_set_comb4_1_Text(string _Data)
            {
                Func_serial_set_comb4_1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb4_1_Text");
            }
            public void Set_Func_serial_set_comb4_2_Text(string _Data)
            {
                Func_serial_set_comb4_2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb4_2_Text");
            }
            public void Set_Func_serial_set_comb4_3_Text(string _Data)
            {
                Func_serial_set_comb4_3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb4_3_Text");
            }
            public void Set_Func_serial_set_comb4_4_Text(string _Data)
            {
                Func_serial_set_comb4_4_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb4_4_Text");
            }
            public void Set_Func_serial_set_comb4_5_Text(string _Data)
            {
                Func_serial_set_comb4_5_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb4_5_Text");
            }
            /// <summary>
            /// Row 5 setters; as with the other rows, an empty string is stored and announced like
            /// any other value.
            /// </summary>
            public void Set_Func_serial_set_comb5_1_Text(string _Data)
            {
                Func_serial_set_comb5_1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb5_1_Text");
            }
            public void Set_Func_serial_set_comb5_2_Text(string _Data)
            {
                Func_serial_set_comb5_2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb5_2_Text");
            }
            public void Set_Func_serial_set_comb5_3_Text(string _Data)
            {
                Func_serial_set_comb5_3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb5_3_Text");
            }
            public void Set_Func_serial_set_comb5_4_Text(string _Data)
            {
                Func_serial_set_comb5_4_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb5_4_Text");
            }
            public void Set_Func_serial_set_comb5_5_Text(string _Data)
            {
                Func_serial_set_comb5_5_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb5_5_Text");
            }
            /// <summary>
            /// Row 6 has only two setters, comb6_1 and comb6_2.
            /// </summary>
            public void Set_Func_serial_set_comb6_1_Text(string _Data)
            {
                Func_serial_set_comb6_1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb6_1_Text");
            }
            public void Set_Func_serial_set_comb6_2_Text(string _Data)
            {
                Func_serial_set_comb6_2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_comb6_2_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定 画像貼り付け
            /// <summary>
            /// Image setter for the serial set. The reference is stored and null is accepted; the
            /// notification fires regardless.
            /// </summary>
            public void Set_Func_serial_img1_Image(BitmapImage _Data)
            {
                Func_serial_img1_Image = _Data;
                RaisePropertyChanged("Func_serial_img1_Image");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定 ラベルの値貼り付け

            /// <summary>
            /// Serial setting label setters lbl1 to lbl14, plus lbl_sec and txt3. They are distinct
            /// from the Func_serial_lblN setters further down, which lack the set_ part and write
            /// different members, so editing one series does not affect the other.
            /// </summary>
            public void Set_Func_serial_set_lbl1_Text(string _Data)
            {
                Func_serial_set_lbl1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl1_Text");
            }
            public void Set_Func_serial_set_lbl2_Text(string _Data)
            {
                Func_serial_set_lbl2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl2_Text");
            }
            public void Set_Func_serial_set_lbl3_Text(string _Data)
            {
                Func_serial_set_lbl3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl3_Text");
            }
            public void Set_Func_serial_set_lbl4_Text(string _Data)
            {
                Func_serial_set_lbl4_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl4_Text");
            }
            public void Set_Func_serial_set_lbl5_Text(string _Data)
            {
                Func_serial_set_lbl5_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl5_Text");
            }
            public void Set_Func_serial_set_lbl6_Text(string _Data)
            {
                Func_serial_set_lbl6_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl6_Text");
            }
            public void Set_Func_serial_set_lbl7_Text(string _Data)
            {
                Func_serial_set_lbl7_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl7_Text");
            }
            public void Set_Func_serial_set_lbl8_Text(string _Data)
            {
                Func_serial_set_lbl8_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl8_Text");
            }
            public void Set_Func_serial_set_lbl9_Text(string _Data)
            {
                Func_serial_set_lbl9_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl9_Text");
            }
            public void Set_Func_serial_set_lbl10_Text(string _Data)
            {
                Func_serial_set_lbl10_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl10_Text");
            }
            public void Set_Func_serial_set_lbl11_Text(string _Data)
            {
                Func_serial_set_lbl11_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl11_Text");
            }
            public void Set_Func_serial_set_lbl12_Text(string _Data)
            {
                Func_serial_set_lbl12_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl12_Text");
            }
            public void Set_Func_serial_set_lbl13_Text(string _Data)
            {
                Func_serial_set_lbl13_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl13_Text");
            }
            public void Set_Func_serial_set_lbl14_Text(string _Data)
            {
                Func_serial_set_lbl14_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl14_Text");
            }
            /// <summary>
            /// Writes Func_serial_set_lbl_sec_Text under the same string rules as the numbered
            /// labels.
            /// </summary>
            public void Set_Func_serial_set_lbl_sec_Text(string _Data)
            {
                Func_serial_set_lbl_sec_Text = _Data;
                RaisePropertyChanged("Func_serial_set_lbl_sec_Text");
            }
            /// <summary>
            /// Although grouped with the labels, this writes Func_serial_set_txt3_Text. The string
            /// is stored unchanged.
            /// </summary>
            public void Set_Func_serial_set_txt3_Text(string _Data)
            {
                Func_serial_set_txt3_Text = _Data;
                RaisePropertyChanged("Func_serial_set_txt3_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定 ラジオボタン
            /// <summary>
            /// Caption setters for serial setting Rbtn1 and Rbtn2. These are kept apart from the
            /// Func_serial_RbtnN captions further down.
            /// </summary>
            public void Set_Func_serial_set_Rbtn1_Text(string _Data)
            {
                Func_serial_set_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_Rbtn1_Text");
            }
            public void Set_Func_serial_set_Rbtn2_Text(string _Data)
            {
                Func_serial_set_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_serial_set_Rbtn2_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定 ラジオボタンチェック貼り付け
            /// <summary>
            /// Setting this check state does not touch Func_serial_Rbtn1_Check below, because the
            /// set_ and non-set_ series are separate members.
            /// </summary>
            public void Set_Func_serial_set_Rbtn1_Check(bool _Data)
            {
                Func_serial_set_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_serial_set_Rbtn1_Check");
            }
            public void Set_Func_serial_set_Rbtn2_Check(bool _Data)
            {
                Func_serial_set_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_serial_set_Rbtn2_Check");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定 グループボックスのテキスト貼り付け
            /// <summary>
            /// The serial setting set has a single group-box text setter, grpBox1.
            /// </summary>
            public void Set_Func_serial_set_grpBox1_Text(string _Data)
            {
                Func_serial_set_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_serial_set_grpBox1_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定  ラベルに値を貼り付け
            /// <summary>
            /// Eighteen serial label setters, lbl1 to lbl18. Each is one assignment followed by one
            /// notification under that label's own name.
            /// </summary>
            public void Set_Func_serial_lbl1_Text(string _Data)
            {
                Func_serial_lbl1_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl1_Text");
            }
            public void Set_Func_serial_lbl2_Text(string _Data)
            {
                Func_serial_lbl2_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl2_Text");
            }
            public void Set_Func_serial_lbl3_Text(string _Data)
            {
                Func_serial_lbl3_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl3_Text");
            }
            public void Set_Func_serial_lbl4_Text(string _Data)
            {
                Func_serial_lbl4_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl4_Text");
            }
            public void Set_Func_serial_lbl5_Text(string _Data)
            {
                Func_serial_lbl5_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl5_Text");
            }
            public void Set_Func_serial_lbl6_Text(string _Data)
            {
                Func_serial_lbl6_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl6_Text");
            }
            public void Set_Func_serial_lbl7_Text(string _Data)
            {
                Func_serial_lbl7_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl7_Text");
            }
            public void Set_Func_serial_lbl8_Text(string _Data)
            {
                Func_serial_lbl8_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl8_Text");
            }
            public void Set_Func_serial_lbl9_Text(string _Data)
            {
                Func_serial_lbl9_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl9_Text");
            }
            public void Set_Func_serial_lbl10_Text(string _Data)
            {
                Func_serial_lbl10_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl10_Text");
            }
            public void Set_Func_serial_lbl11_Text(string _Data)
            {
                Func_serial_lbl11_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl11_Text");
            }
            public void Set_Func_serial_lbl12_Text(string _Data)
            {
                Func_serial_lbl12_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl12_Text");
            }
            public void Set_Func_serial_lbl13_Text(string _Data)
            {
                Func_serial_lbl13_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl13_Text");
            }
            public void Set_Func_serial_lbl14_Text(string _Data)
            {
                Func_serial_lbl14_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl14_Text");
            }
            public void Set_Func_serial_lbl15_Text(string _Data)
            {
                Func_serial_lbl15_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl15_Text");
            }

            /// <summary>
            /// lbl16 to lbl18 continue the numbering with no other differences; the string is
            /// stored unchanged and its name announced.
            /// </summary>
            public void Set_Func_serial_lbl16_Text(string _Data)
            {
                Func_serial_lbl16_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl16_Text");
            }
            public void Set_Func_serial_lbl17_Text(string _Data)
            {
                Func_serial_lbl17_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl17_Text");
            }
            public void Set_Func_serial_lbl18_Text(string _Data)
            {
                Func_serial_lbl18_Text = _Data;
                RaisePropertyChanged("Func_serial_lbl18_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定  ラジオボタンのテキスト貼り付け
            /// <summary>
            /// This caption series has setters for Rbtn1, Rbtn2, Rbtn5 and Rbtn6. Each writes only
            /// the member with its own number.
            /// </summary>
            public void Set_Func_serial_Rbtn1_Text(string _Data)
            {
                Func_serial_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_serial_Rbtn1_Text");
            }
            public void Set_Func_serial_Rbtn2_Text(string _Data)
            {
                Func_serial_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_serial_Rbtn2_Text");
            }
            public void Set_Func_serial_Rbtn5_Text(string _Data)
            {
                Func_serial_Rbtn5_Text = _Data;
                RaisePropertyChanged("Func_serial_Rbtn5_Text");
            }
            public void Set_Func_serial_Rbtn6_Text(string _Data)
            {
                Func_serial_Rbtn6_Text = _Data;
                RaisePropertyChanged("Func_serial_Rbtn6_Text");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定  ラジオボタンの状態貼り付け
            /// <summary>
            /// Check-state setters for the same four numbers. Setting one leaves the others
            /// unchanged, so any exclusivity is handled by the caller.
            /// </summary>
            public void Set_Func_serial_Rbtn1_Check(bool _Data)
            {
                Func_serial_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_serial_Rbtn1_Check");
            }
            public void Set_Func_serial_Rbtn2_Check(bool _Data)
            {
                Func_serial_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_serial_Rbtn2_Check");
            }
            public void Set_Func_serial_Rbtn5_Check(bool _Data)
            {
                Func_serial_Rbtn5_Check = _Data;
                RaisePropertyChanged("Func_serial_Rbtn5_Check");
            }
            public void Set_Func_serial_Rbtn6_Check(bool _Data)
            {
                Func_serial_Rbtn6_Check = _Data;
                RaisePropertyChanged("Func_serial_Rbtn6_Check");
            }
            #endregion

            #region 単発処理  Function_Serial_固定部設定  グループボックスのテキスト貼り付け
            /// <summary>
            /// Group-box text for the serial set, separate from Func_serial_set_grpBox1_Text above.
            /// </summary>
            public void Set_Func_serial_grpBox1_Text(string _Data)
            {
                Func_serial_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_serial_grpBox1_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode  ラベル貼り付け
            /// <summary>
            /// Five barcode label setters, lbl1 to lbl5. Each stores its string as given and raises
            /// one notification.
            /// </summary>
            public void Set_Func_barcode_lbl1_Text(string _Data)
            {
                Func_barcode_lbl1_Text = _Data;
                RaisePropertyChanged("Func_barcode_lbl1_Text");
            }
            public void Set_Func_barcode_lbl2_Text(string _Data)
            {
                Func_barcode_lbl2_Text = _Data;
                RaisePropertyChanged("Func_barcode_lbl2_Text");
            }
            public void Set_Func_barcode_lbl3_Text(string _Data)
            {
                Func_barcode_lbl3_Text = _Data;
                RaisePropertyChanged("Func_barcode_lbl3_Text");
            }
            public void Set_Func_barcode_lbl4_Text(string _Data)
            {
                Func_barcode_lbl4_Text = _Data;
                RaisePropertyChanged("Func_barcode_lbl4_Text");
            }
            public void Set_Func_barcode_lbl5_Text(string _Data)
            {
                Func_barcode_lbl5_Text = _Data;
                RaisePropertyChanged("Func_barcode_lbl5_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode  テキストボックス貼り付け
            /// <summary>
            /// Three barcode text box setters. The stored string is exactly the argument; null is
            /// not replaced with an empty string.
            /// </summary>
            public void Set_Func_barcode_text1_Text(string _Data)
            {
                Func_barcode_text1_Text = _Data;
                RaisePropertyChanged("Func_barcode_text1_Text");
            }
            public void Set_Func_barcode_text2_Text(string _Data)
            {
                Func_barcode_text2_Text = _Data;
                RaisePropertyChanged("Func_barcode_text2_Text");
            }
            public void Set_Func_barcode_text3_Text(string _Data)
            {
                Func_barcode_text3_Text = _Data;
                RaisePropertyChanged("Func_barcode_text3_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode  コンボボックスの要素貼り付け
            /// <summary>
            /// Two barcode combo text setters. Unlike the multi combos, they have no paired
            /// visibility flag.
            /// </summary>
            public void Set_Func_barcode_comb_1_Text(string _Data)
            {
                Func_barcode_comb_1_Text = _Data;
                RaisePropertyChanged("Func_barcode_comb_1_Text");
            }
            public void Set_Func_barcode_comb_2_Text(string _Data)
            {
                Func_barcode_comb_2_Text = _Data;
                RaisePropertyChanged("Func_barcode_comb_2_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode  ボタンの要素貼り付け
            /// <summary>
            /// btn1 has only a text setter. btn2 has both a text setter and a visibility bool,
            /// which are set independently.
            /// </summary>
            public void Set_Func_barcode_btn1_Text(string _Data)
            {
                Func_barcode_btn1_Text = _Data;
                RaisePropertyChanged("Func_barcode_btn1_Text");
            }
            public void Set_Func_barcode_btn2_Text(string _Data)
            {
                Func_barcode_btn2_Text = _Data;
                RaisePropertyChanged("Func_barcode_btn2_Text");
            }
            /// <summary>
            /// Stores the bool for btn2's visibility. Changing it raises only
            /// "Func_barcode_btn2_visi", not the btn2 text name.
            /// </summary>
            public void Set_Func_barcode_btn2_visi(bool _Data)
            {
                Func_barcode_btn2_visi = _Data;
                RaisePropertyChanged("Func_barcode_btn2_visi");
            }
            #endregion

            #region 単発処理  Function_Barcode  テキストボックスグループ貼り付け
            /// <summary>
            /// Two independent visibility bools, Found_box and Found_option. Setting one does not
            /// change the other.
            /// </summary>
            public void Set_Func_barcode_Found_box_visi(bool _Data)
            {
                Func_barcode_Found_box_visi = _Data;
                RaisePropertyChanged("Func_barcode_Found_box_visi");
            }
            public void Set_Func_barcode_Found_option_visi(bool _Data)
            {
                Func_barcode_Found_option_visi = _Data;
                RaisePropertyChanged("Func_barcode_Found_option_visi");
            }
            #endregion

            #region 単発処理  Function_Barcode  グループボックス貼り付け
            /// <summary>
            /// The barcode set's group-box text; it follows the same store-then-notify rule.
            /// </summary>
            public void Set_Func_barcode_grpBox1_Text(string _Data)
            {
                Func_barcode_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_barcode_grpBox1_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode ラジオボタンのテキスト貼り付け
            /// <summary>
            /// Caption setters for barcode Rbtn1 to Rbtn5, mirrored by the check-state setters
            /// below.
            /// </summary>
            public void Set_Func_barcode_Rbtn1_Text(string _Data)
            {
                Func_barcode_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn1_Text");
            }
            public void Set_Func_barcode_Rbtn2_Text(string _Data)
            {
                Func_barcode_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn2_Text");
            }
            public void Set_Func_barcode_Rbtn3_Text(string _Data)
            {
                Func_barcode_Rbtn3_Text = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn3_Text");
            }
            public void Set_Func_barcode_Rbtn4_Text(string _Data)
            {
                Func_barcode_Rbtn4_Text = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn4_Text");
            }
            public void Set_Func_barcode_Rbtn5_Text(string _Data)
            {
                Func_barcode_Rbtn5_Text = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn5_Text");
            }
            #endregion

            #region 単発処理  Function_Barcode ラジオボタンの状態貼り付け
            /// <summary>
            /// Check-state setters for barcode Rbtn1 to Rbtn5. Setting one to true leaves the other
            /// four as they were, so a caller wanting a single selection must set each explicitly.
            /// </summary>
            public void Set_Func_barcode_Rbtn1_Check(bool _Data)
            {
                Func_barcode_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn1_Check");
            }
            public void Set_Func_barcode_Rbtn2_Check(bool _Data)
            {
                Func_barcode_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn2_Check");
            }
            public void Set_Func_barcode_Rbtn3_Check(bool _Data)
            {
                Func_barcode_Rbtn3_Check = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn3_Check");
            }
            public void Set_Func_barcode_Rbtn4_Check(bool _Data)
            {
                Func_barcode_Rbtn4_Check = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn4_Check");
            }
            /// <summary>
            /// The last setter in the class, with the same write-then-notify order:
            /// Func_barcode_Rbtn5_Check is assigned first, then its name is raised.
            /// </summary>
            public void Set_Func_barcode_Rbtn5_Check(bool _Data)
            {
                Func_barcode_Rbtn5_Check = _Data;
                RaisePropertyChanged("Func_barcode_Rbtn5_Check");
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
