#region *Using
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
#endregion

namespace WelvaVia
{
    /// <summary>
    /// WinComu_Select.xaml の相互作用ロジック
    /// 読込み/書込み/比較の前に、対象（制御プログラム・メモ・ログ・パラメータ）を選ぶ。
    /// 選択は渡された Comu_select_class に直接書かれ、Strat は開始ボタンで閉じた時だけ true。
    /// </summary>
    public partial class WinComu_Select : Window
    {
        private Comu_select_class _comu;

        private bool _Strat;
        /// <summary>
        /// ダイアログを閉じた後に読む。開始ボタン（または Enter）で閉じた時だけ true。
        /// </summary>
        public bool Strat
        {
            get { return this._Strat; }
            set { _Strat = value; }
        }

        public WinComu_Select(Comu_select_class comu)
        {
            InitializeComponent();
            _comu = comu;
            // The check boxes write straight into comu, so Cancel does not undo the choices made.
            // Only Strat tells the caller whether to proceed.
            this.DataContext = comu;
            Strat = false;
            // Sets the OK button state for the values passed in. With sender and e null, the
            // handler reads only _comu.
            CheckBox_Click(null, null);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            //Enterで開始
            if ((e.Key == Key.Return) && (btnOK.IsEnabled == true))
            {
                // Goes through the same path as the button, so Strat is set before the window
                // closes.
                btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// 何も選ばれていない時は開始できない
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // cbox3 is not counted, so leaving only cbox3 checked still disables OK.
            btnOK.IsEnabled = _comu.WinComu_cbox1_Check || _comu.WinComu_cbox2_Check ||
                              _comu.WinComu_cbox4_Check || _comu.WinComu_cbox5_Check;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Strat = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Strat = false;
            Close();
        }

        /// <summary>
        /// 通信対象の選択結果。MainWindow._class がこの型。
        /// cbox1:制御プログラム cbox2:メモ cbox3:（どの処理も参照しない。保存/復元されるだけ） cbox4:ログ cbox5:パラメータ
        /// </summary>
        public class Comu_select_class : INotifyPropertyChanged
        {
            private string _WinComu_btn1_Text = "";
            /// <summary>
            /// Every target starts selected, so a new instance opens with all of them checked.
            /// </summary>
            private bool _WinComu_cbox1_Check = true;
            private bool _WinComu_cbox2_Check = true;
            private bool _WinComu_cbox3_Check = true;
            private bool _WinComu_cbox4_Check = true;
            private bool _WinComu_cbox5_Check = true;

            /// <summary>
            /// 開始ボタンの文字（読込み/書込み）
            /// </summary>
            public string WinComu_btn1_Text
            {
                get { return _WinComu_btn1_Text; }
                set { _WinComu_btn1_Text = value; OnPropertyChanged("WinComu_btn1_Text"); }
            }
            public bool WinComu_cbox1_Check
            {
                get { return _WinComu_cbox1_Check; }
                set { _WinComu_cbox1_Check = value; OnPropertyChanged("WinComu_cbox1_Check"); }
            }
            public bool WinComu_cbox2_Check
            {
                get { return _WinComu_cbox2_Check; }
                set { _WinComu_cbox2_Check = value; OnPropertyChanged("WinComu_cbox2_Check"); }
            }
            public bool WinComu_cbox3_Check
            {
                get { return _WinComu_cbox3_Check; }
                set { _WinComu_cbox3_Check = value; OnPropertyChanged("WinComu_cbox3_Check"); }
            }
            public bool WinComu_cbox4_Check
            {
                get { return _WinComu_cbox4_Check; }
                set { _WinComu_cbox4_Check = value; OnPropertyChanged("WinComu_cbox4_Check"); }
            }
            public bool WinComu_cbox5_Check
            {
                get { return _WinComu_cbox5_Check; }
                set { _WinComu_cbox5_Check = value; OnPropertyChanged("WinComu_cbox5_Check"); }
            }

            /// <summary>
            /// Keeps the handler list out of binary serialization when the selection is saved.
            /// </summary>
            [field: System.NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string name)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
