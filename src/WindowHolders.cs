namespace WelvaVia
{
    /// <summary>
    /// 変数の種類 (ValueData_DirectOrHensu.Type)。0 は直値。
    /// CalculatorWindow のコンストラクタが 1,2 を TP 変数、3,4 を Ether 変数として読むのと同じ番号。
    /// </summary>
    public static class DefaultVariableWindow
    {
        public enum ValueType
        {
            Hensu01 = 1,        //TP整数
            TPHensu01 = 2,      //TP小数
            EtherHensu01 = 3,   //Ether整数
            EtherTPHensu01 = 4, //Ether小数
        }
    }

    /// <summary>
    /// MessageBox_Ex_Window の第2引数 (Err: 0=なし 1=エラー 2=情報 3=警告)
    /// </summary>
    public static class MessageBox_Ex
    {
        public enum InOrOut
        {
            OK = 1,     //通信失敗の表示に使う → エラーアイコン
        }
    }

    /// <summary>
    /// MessageBox_Ex_Window の第1引数 (OKCancel: 0=OK 1=OK/キャンセル 2=はい/いいえ)
    /// </summary>
    public enum MessageKind
    {
        Ask = 1,    //確認（OK/キャンセル）
    }

    /// <summary>
    /// MessageBox_Ex_Window の第2引数 (Err: 0=なし 1=エラー 2=情報 3=警告)
    /// </summary>
    public enum ConfirmType
    {
        UsbFoceErr = 1, //強制OFF失敗 → エラー
        WriteRegi = 2,  //書込み確認 → 情報
        UsbFoce = 3,    //RUN中の強制OFF確認 → 警告
    }

    /// <summary>
    /// CtrlUsbDevice.IsRun が返す状態 (0=停止、0 以外は運転中)
    /// </summary>
    public enum DiXOperation
    {
        STOP = 0,
        RUN = 1,
    }

    /// <summary>
    /// MainWindow.Send0RV_Main の Mode (0=読込み 1=バージョン確認なし 2=書込み：バージョン確認あり)
    /// </summary>
    public enum OpType_0RV
    {
        MainLog = 2,    //ログ設定の書込み
    }

    /// <summary>
    /// SerialMachineExport が MessageBox_Ex_Window の第1引数 (OKCancel) に使う
    /// </summary>
    public enum Message_Icon
    {
        Information = 0,    //OK のみ
        変更 = 1,           //上書き確認（OK/キャンセル）
    }
}
