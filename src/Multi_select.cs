using System;
using System.ComponentModel;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// 複数選択機能 (Func_Multi) の一覧の１行：IN/OUT/FLAG の１信号を選ぶチェックと ON/OFF の指定。
    /// Common.g_Func_Multi[n].Data_IN/Data_OUT/Data_FLG に機能ごとの値を持ち、
    /// CommonData.viewItems_multi_lst_* が画面に出す行になる（Func_Multi.xaml がバインドする）。
    /// </summary>
    [Serializable]
    public class Multi_select : INotifyPropertyChanged
    {
        // Rbtn1_Color が 1（有効）/0（無効）のときの ON/OFF 選択欄の背景
        private static readonly SolidColorBrush EnableBack = CreateFrozenBrush(Colors.White);
        private static readonly SolidColorBrush DisableBack = CreateFrozenBrush(Color.FromRgb(0xD9, 0xD9, 0xD9));

        private static SolidColorBrush CreateFrozenBrush(Color color)
        {
            SolidColorBrush brush = new SolidColorBrush(color);
            // Freezing makes the shared brush read-only and usable from any thread, so every row
            // can hold the same instance.
            brush.Freeze();
            return brush;
        }

        private bool _Cbox1_Check;
        // 呼び出し側は行を作った直後に ON (true) を入れるので、既定も ON（コンボの 0 番）にしている。
        private bool _Rbtn1_Check = true;
        /// <summary>
        /// Index 0 is the ON entry, which matches _Rbtn1_Check = true.
        /// </summary>
        private int _Rbtn1_Index = 0;
        private string _lbl1_Text = "";
        private int _Rbtn1_Color;
        /// <summary>
        /// This matches the default _Rbtn1_Color of 0 (disabled).
        /// </summary>
        private Brush _Rbtn1_Back = DisableBack;
        private ImageSource _img1_Image;

        public Multi_select()
        {
        }

        /// <summary>この信号を選ぶ</summary>
        public bool Func_multi_select_row_Cbox1_Check
        {
            get { return _Cbox1_Check; }
            set { _Cbox1_Check = value; RaisePropertyChanged("Func_multi_select_row_Cbox1_Check"); }
        }

        /// <summary>
        /// true=ON, false=OFF。画面のコンボボックス（0=ON, 1=OFF）の Rbtn1_Index と連動する。
        /// </summary>
        public bool Func_multi_select_row_Rbtn1_Check
        {
            get { return _Rbtn1_Check; }
            set { Set_Func_multi_select_row_Rbtn1_Check(value); }
        }

        /// <summary>ON/OFF コンボボックスの選択番号（0=ON, 1=OFF）</summary>
        public int Func_multi_select_row_Rbtn1_Index
        {
            get { return _Rbtn1_Index; }
            set
            {
                // The index is stored and notified even for -1 or any other out-of-range value.
                // Only 0 and 1 update the ON/OFF flag.
                _Rbtn1_Index = value;
                RaisePropertyChanged("Func_multi_select_row_Rbtn1_Index");
                // 未選択 (-1) などは ON/OFF に反映しない
                if (value == 0 || value == 1)
                {
                    bool check = (value == 0);
                    // The flag is notified only when it actually changes.
                    if (_Rbtn1_Check != check)
                    {
                        _Rbtn1_Check = check;
                        RaisePropertyChanged("Func_multi_select_row_Rbtn1_Check");
                    }
                }
            }
        }

        /// <summary>行番号（1始まりの文字列）</summary>
        public string Func_multi_select_row_lbl1_Text
        {
            get { return _lbl1_Text; }
            set { _lbl1_Text = value; RaisePropertyChanged("Func_multi_select_row_lbl1_Text"); }
        }

        /// <summary>機能の有効状態（1=有効, 0=無効）。背景 Rbtn1_Back も合わせて変わる。</summary>
        public int Func_multi_select_row_Rbtn1_Color
        {
            get { return _Rbtn1_Color; }
            set { Set_Func_multi_select_row_Rbtn1_Color(value); }
        }

        /// <summary>ON/OFF 選択欄の背景</summary>
        public Brush Func_multi_select_row_Rbtn1_Back
        {
            get { return _Rbtn1_Back; }
            set { _Rbtn1_Back = value; RaisePropertyChanged("Func_multi_select_row_Rbtn1_Back"); }
        }

        /// <summary>
        /// メモ編集のペン画像。マウスが乗ると Common.bmpImage_Name_ON に替わる。
        /// 未設定のときは通常のペン画像 (Common.bmpImage_Name_Nomal) を返す。
        /// </summary>
        public ImageSource Func_multi_select_row_img1_Image
        {
            // The fallback is not stored on read, so setting null brings back the normal pen
            // image.
            get { return _img1_Image ?? Common.bmpImage_Name_Nomal; }
            set { _img1_Image = value; RaisePropertyChanged("Func_multi_select_row_img1_Image"); }
        }

        public void Set_Func_multi_select_row_Rbtn1_Check(bool check)
        {
            _Rbtn1_Check = check;
            // Keeps the index in step with the flag: true→0, false→1. Both are notified so the
            // combo box and anything bound to the flag refresh together.
            _Rbtn1_Index = check ? 0 : 1;
            RaisePropertyChanged("Func_multi_select_row_Rbtn1_Check");
            RaisePropertyChanged("Func_multi_select_row_Rbtn1_Index");
        }

        public void Set_Func_multi_select_row_Rbtn1_Color(int color)
        {
            _Rbtn1_Color = color;
            // Any value other than 1, not just 0, gives the disabled background. The field is
            // assigned directly, so the Back notification below stands in for its setter's.
            _Rbtn1_Back = (color == 1) ? EnableBack : DisableBack;
            RaisePropertyChanged("Func_multi_select_row_Rbtn1_Color");
            RaisePropertyChanged("Func_multi_select_row_Rbtn1_Back");
        }

        public void Set_Func_multi_select_row_img1_Image(ImageSource image)
        {
            // Goes through the property so the change is notified.
            Func_multi_select_row_img1_Image = image;
        }

        /// <summary>
        /// Keeps bound listeners out of serialization of the row.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy guards against a handler removed on another thread between the check
            // and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// 複数選択機能で選ばれた信号の一覧（Func_Multi の selected_lst）の１行。
    /// </summary>
    [Serializable]
    public class multi_selected_lst_class : INotifyPropertyChanged
    {
        private SignalItem _signalitem;
        private string _ONOFF = "";
        private int _Tag_Kind;
        private int _Tag_Num;

        public multi_selected_lst_class()
        {
        }

        /// <summary>選ばれた信号</summary>
        public SignalItem signalitem
        {
            get { return _signalitem; }
            set { _signalitem = value; RaisePropertyChanged("signalitem"); }
        }

        /// <summary>"ON" / "OFF" の表示</summary>
        public string Func_multi_selected_data_ONOFF
        {
            get { return _ONOFF; }
            set { _ONOFF = value; RaisePropertyChanged("Func_multi_selected_data_ONOFF"); }
        }

        /// <summary>信号の種類（0=IN, 1=OUT, 2=FLAG）</summary>
        public int Tag_Kind
        {
            get { return _Tag_Kind; }
            set { _Tag_Kind = value; RaisePropertyChanged("Tag_Kind"); }
        }

        /// <summary>信号番号（0始まり）</summary>
        public int Tag_Num
        {
            get { return _Tag_Num; }
            set { _Tag_Num = value; RaisePropertyChanged("Tag_Num"); }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
