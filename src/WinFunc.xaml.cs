using System.Windows;
using System.Windows.Input;
using WelvaVia.UserControls;

namespace WelvaVia
{
    /// <summary>
    /// WinFunc.xaml の相互作用ロジック
    /// 機能ブロックの編集画面（Func_Tima_Pro 等）を pnl に入れてダイアログで出す。
    /// 呼び出し側は編集前のデータを DeepCopy しておき、ok が false なら戻す。
    /// </summary>
    public partial class WinFunc : Window
    {
        private bool _ok = false;
        /// <summary>
        /// OK ボタンで閉じた時だけ true
        /// </summary>
        public bool ok
        {
            get { return _ok; }
            set { _ok = value; }
        }

        private int _nKind;
        private int _nNum;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nKind">Common.g_Func_SelectItem[0] と同じ番号 (0:タイマ 1:カウンタ 2:非同期 3:フリー 4:シリアル 5:バーコード 9:制御クロック)</param>
        /// <param name="nNum">機能の番号（1 始まり。シリアルは呼び出し側で +1 して渡される）</param>
        public WinFunc(int nKind, int nNum)
        {
            InitializeComponent();
            // The edit parts bind Common.chenge through the inherited DataContext, as they do
            // under Main_Function.
            DataContext = Common.chenge;
            if (Common.main != null)
            {
                this.Resources = Common.main.Resources;
            }
            _nKind = nKind;
            _nNum = nNum;
            this.Title = TitleMake();
        }

        private string TitleMake()
        {
            switch (_nKind)
            {
                case 0: return Common.Tima_Abb + _nNum.ToString();
                case 1: return Common.Counta_Abb + _nNum.ToString();
                case 2: return Common.Multi_Abb + _nNum.ToString();
                case 3: return Common.Free_Abb + _nNum.ToString();
                // シリアルは +1 された番号で来るので表示は 1 引く
                case 4: return Common.Serial_Abb + (_nNum - 1).ToString();
                case 5: return FindResource("バーコード").ToString();
                case 9: return Common.Clock_Abb + _nNum.ToString();
            }
            return "";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ok = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ok = false;
            this.Close();
        }

        /// <summary>
        /// シリアル編集画面のヘッダの歯車：通信機器設定 (Func_Serial_Set) を開く。
        /// キャンセル時は設定を元に戻す。
        /// </summary>
        public void Gear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // 機能タブの表示とは切り離した Main_Function に再描画を受けさせる（CustomInputBox でパネルが無い時と同じ）
            Main_Function main = new Main_Function();

            // 開いている間だけ [0] を 5 にする。[1] は開いているシリアルの番号のまま（serial_pro の再表示が読む）
            int nSel0 = Common.g_Func_SelectItem[0];
            int nSel1 = Common.g_Func_SelectItem[1];
            Common.g_Func_SelectItem[0] = 5;

            WinFunc win = new WinFunc(5, 0);
            win.Title = FindResource("ComMachineSet").ToString();
            win.Owner = this;
            Func_Serial_Set area = new Func_Serial_Set();
            area.mainFunc = main;
            area.serial_pro = pnl.Children[0] as Func_Serial_Pro;
            win.pnl.Children.Add(area);

            Common.G_Func_Serial_Set func = CopyHelper.DeepCopy<Common.G_Func_Serial_Set>(Common.g_Func_Serial_Set);
            win.ShowDialog();
            if (win.ok == false)
            {
                Common.g_Func_Serial_Set = func;
            }

            Common.g_Func_SelectItem[0] = nSel0;
            Common.g_Func_SelectItem[1] = nSel1;
        }
    }
}
