using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// バーコード照合リスト (Func_Barcode) の１行（Common.viewItems_barcode_lst の要素）。
    /// 値は Common.g_Func_Barcode.Data[n] から写され、画面の各欄がバインドする。
    /// Set_* は選択番号を入れて画面へ通知する（プロパティの set も同じく通知する）。
    /// </summary>
    [Serializable]
    public class barcode_lst_class : INotifyPropertyChanged
    {
        /// <summary>
        /// Text fields start as empty strings, so a new row binds to blank text rather than null.
        /// </summary>
        private string _Func_barcode_lst_hedder_2_Text = "";
        private string _Func_barcode_lst_hedder_3_Text = "";
        private string _Func_barcode_lst_hedder_4_Text = "";
        private string _Func_barcode_lst_1_Text = "";
        private string _Func_barcode_lst_2_Text = "";
        private string _Func_barcode_lst_2_Text2 = "";
        private int _Func_barcode_lst_2_Cmb_selet;
        private int _Func_barcode_lst_2_Cmb_selet2;
        /// <summary>
        /// Selection numbers default to 0, which is the direct value for this selection and no
        /// target for the output selection, so a new row needs no explicit choice.
        /// </summary>
        private int _Func_barcode_lst_2_TPcmb_selet;
        private System.Collections.IEnumerable _Func_barcode_lst_2_TPBarcode_Cmb_datacontext;
        private int _Func_barcode_lst_3_Cmb_selet;
        private System.Collections.IEnumerable _Func_barcode_lst_3_Cmb_datacontext;
        private int _Func_barcode_lst_4_Cmb_selet;
        private System.Collections.IEnumerable _Func_barcode_lst_4_Cmb_datacontext;
        private bool _Func_barcode_lst_2_Check1;
        private bool _Func_barcode_lst_2_Check2;
        private bool _Func_barcode_lst_2_Check3;
        private bool _Func_barcode_lst_2_Check4;
        private string _Func_barcode_lst_char_limit_Text = "";
        /// <summary>
        /// Rows start editable.
        /// </summary>
        private bool _Func_barcode_lst_Row = true;
        private Common.Err_Message_class _Err;

        public barcode_lst_class()
        {
        }

        /// <summary>見出し「テキスト」</summary>
        public string Func_barcode_lst_hedder_2_Text
        {
            get { return _Func_barcode_lst_hedder_2_Text; }
            // Every setter raises PropertyChanged even when the value is unchanged. The name
            // string must match the property name exactly, or the bound field never refreshes.
            set { _Func_barcode_lst_hedder_2_Text = value; RaisePropertyChanged("Func_barcode_lst_hedder_2_Text"); }
        }
        /// <summary>見出し「一致条件」</summary>
        public string Func_barcode_lst_hedder_3_Text
        {
            get { return _Func_barcode_lst_hedder_3_Text; }
            set { _Func_barcode_lst_hedder_3_Text = value; RaisePropertyChanged("Func_barcode_lst_hedder_3_Text"); }
        }
        /// <summary>見出し「出力先」</summary>
        public string Func_barcode_lst_hedder_4_Text
        {
            get { return _Func_barcode_lst_hedder_4_Text; }
            set { _Func_barcode_lst_hedder_4_Text = value; RaisePropertyChanged("Func_barcode_lst_hedder_4_Text"); }
        }
        /// <summary>行番号（1始まり）</summary>
        public string Func_barcode_lst_1_Text
        {
            get { return _Func_barcode_lst_1_Text; }
            set { _Func_barcode_lst_1_Text = value; RaisePropertyChanged("Func_barcode_lst_1_Text"); }
        }
        /// <summary>照合テキスト（直接値のとき）</summary>
        public string Func_barcode_lst_2_Text
        {
            get { return _Func_barcode_lst_2_Text; }
            set { _Func_barcode_lst_2_Text = value; RaisePropertyChanged("Func_barcode_lst_2_Text"); }
        }
        /// <summary>照合テキスト２</summary>
        public string Func_barcode_lst_2_Text2
        {
            get { return _Func_barcode_lst_2_Text2; }
            set { _Func_barcode_lst_2_Text2 = value; RaisePropertyChanged("Func_barcode_lst_2_Text2"); }
        }
        /// <summary>テキストの指定方法の選択番号</summary>
        public int Func_barcode_lst_2_Cmb_selet
        {
            get { return _Func_barcode_lst_2_Cmb_selet; }
            set { _Func_barcode_lst_2_Cmb_selet = value; RaisePropertyChanged("Func_barcode_lst_2_Cmb_selet"); }
        }
        /// <summary>テキストの指定方法２の選択番号</summary>
        public int Func_barcode_lst_2_Cmb_selet2
        {
            get { return _Func_barcode_lst_2_Cmb_selet2; }
            set { _Func_barcode_lst_2_Cmb_selet2 = value; RaisePropertyChanged("Func_barcode_lst_2_Cmb_selet2"); }
        }
        /// <summary>TP/ETHER/登録バーコードの選択番号（0=直接値）</summary>
        public int Func_barcode_lst_2_TPcmb_selet
        {
            get { return _Func_barcode_lst_2_TPcmb_selet; }
            set { _Func_barcode_lst_2_TPcmb_selet = value; RaisePropertyChanged("Func_barcode_lst_2_TPcmb_selet"); }
        }
        /// <summary>TP/ETHER/登録バーコードの選択肢 (Common.viewItems_barcode_lst_2_TPBarcode)</summary>
        public System.Collections.IEnumerable Func_barcode_lst_2_TPBarcode_Cmb_datacontext
        {
            // Each row holds its own reference to the choice list, so assigning a new list on one
            // row leaves the other rows as they are.
            get { return _Func_barcode_lst_2_TPBarcode_Cmb_datacontext; }
            set { _Func_barcode_lst_2_TPBarcode_Cmb_datacontext = value; RaisePropertyChanged("Func_barcode_lst_2_TPBarcode_Cmb_datacontext"); }
        }
        /// <summary>一致条件の選択番号 (0～7)</summary>
        public int Func_barcode_lst_3_Cmb_selet
        {
            // The setter does not check the range; 0 to 7 only follows the eight match conditions
            // in the choice list.
            get { return _Func_barcode_lst_3_Cmb_selet; }
            set { _Func_barcode_lst_3_Cmb_selet = value; RaisePropertyChanged("Func_barcode_lst_3_Cmb_selet"); }
        }
        /// <summary>一致条件の選択肢 (Common.viewItems_barcode_lst_3)</summary>
        public System.Collections.IEnumerable Func_barcode_lst_3_Cmb_datacontext
        {
            get { return _Func_barcode_lst_3_Cmb_datacontext; }
            set { _Func_barcode_lst_3_Cmb_datacontext = value; RaisePropertyChanged("Func_barcode_lst_3_Cmb_datacontext"); }
        }
        /// <summary>出力先の選択番号（0=なし, 1～10=バーコードテキスト）</summary>
        public int Func_barcode_lst_4_Cmb_selet
        {
            // The setter does not check the range; 0 to 10 only follows the eleven output choices.
            get { return _Func_barcode_lst_4_Cmb_selet; }
            set { _Func_barcode_lst_4_Cmb_selet = value; RaisePropertyChanged("Func_barcode_lst_4_Cmb_selet"); }
        }
        /// <summary>出力先の選択肢 (Common.viewItems_barcode_lst_4)</summary>
        public System.Collections.IEnumerable Func_barcode_lst_4_Cmb_datacontext
        {
            get { return _Func_barcode_lst_4_Cmb_datacontext; }
            set { _Func_barcode_lst_4_Cmb_datacontext = value; RaisePropertyChanged("Func_barcode_lst_4_Cmb_datacontext"); }
        }
        /// <summary>条件チェック１</summary>
        public bool Func_barcode_lst_2_Check1
        {
            get { return _Func_barcode_lst_2_Check1; }
            set { _Func_barcode_lst_2_Check1 = value; RaisePropertyChanged("Func_barcode_lst_2_Check1"); }
        }
        /// <summary>条件チェック２</summary>
        public bool Func_barcode_lst_2_Check2
        {
            get { return _Func_barcode_lst_2_Check2; }
            set { _Func_barcode_lst_2_Check2 = value; RaisePropertyChanged("Func_barcode_lst_2_Check2"); }
        }
        /// <summary>条件チェック３</summary>
        public bool Func_barcode_lst_2_Check3
        {
            get { return _Func_barcode_lst_2_Check3; }
            set { _Func_barcode_lst_2_Check3 = value; RaisePropertyChanged("Func_barcode_lst_2_Check3"); }
        }
        /// <summary>条件チェック４</summary>
        public bool Func_barcode_lst_2_Check4
        {
            get { return _Func_barcode_lst_2_Check4; }
            set { _Func_barcode_lst_2_Check4 = value; RaisePropertyChanged("Func_barcode_lst_2_Check4"); }
        }
        /// <summary>照合テキストの文字数</summary>
        public string Func_barcode_lst_char_limit_Text
        {
            get { return _Func_barcode_lst_char_limit_Text; }
            set { _Func_barcode_lst_char_limit_Text = value; RaisePropertyChanged("Func_barcode_lst_char_limit_Text"); }
        }
        /// <summary>行を編集できる（モニタ・書き込みの後に true に戻される）</summary>
        public bool Func_barcode_lst_Row
        {
            get { return _Func_barcode_lst_Row; }
            set { _Func_barcode_lst_Row = value; RaisePropertyChanged("Func_barcode_lst_Row"); }
        }
        /// <summary>この行のエラー表示</summary>
        public Common.Err_Message_class Err
        {
            get { return _Err; }
            set { _Err = value; RaisePropertyChanged("Err"); }
        }

        /// <summary>
        /// The Set_* methods go through the property setters, so they also notify the view; writing
        /// the backing fields directly would skip the refresh.
        /// </summary>
        public void Set_Func_barcode_lst_2_Cmb_selet(int index)
        {
            Func_barcode_lst_2_Cmb_selet = index;
        }
        public void Set_Func_barcode_lst_2_Cmb_selet2(int index)
        {
            Func_barcode_lst_2_Cmb_selet2 = index;
        }
        public void Set_Func_barcode_lst_2_TPcmb_selet(int index)
        {
            Func_barcode_lst_2_TPcmb_selet = index;
        }
        public void Set_Func_barcode_lst_3_Cmb_selet(int index)
        {
            Func_barcode_lst_3_Cmb_selet = index;
        }
        public void Set_Func_barcode_lst_4_Cmb_selet(int index)
        {
            Func_barcode_lst_4_Cmb_selet = index;
        }

        /// <summary>
        /// This keeps subscribers out of serialization. Without it the delegate and every bound
        /// object listening to it would be written out, and serialization fails on any subscriber
        /// type that is not serializable.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// 照合テキストの指定先の選択肢１つ（直接値・TPバーコード1～32・ETHERバーコード1～10・バーコード登録1～10）
    /// </summary>
    [Serializable]
    public class barcode_lst_2_TPBarcode_class
    {
        /// <summary>表示文字</summary>
        public string text { get; set; } = "";

        public override string ToString()
        {
            // A ComboBox with no display path or item template shows ToString(), so this text is
            // what each choice displays.
            return text;
        }
    }

    /// <summary>
    /// 一致条件の選択肢１つ（完全一致・部分一致…の8種）
    /// </summary>
    [Serializable]
    public class barcode_lst_3_class
    {
        /// <summary>表示文字</summary>
        public string text { get; set; } = "";

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// 出力先の選択肢１つ（なし・バーコードテキスト1～10）
    /// </summary>
    [Serializable]
    public class barcode_lst_4_class
    {
        /// <summary>表示文字</summary>
        public string text { get; set; } = "";

        public override string ToString()
        {
            return text;
        }
    }

}
