namespace WelvaVia
{
    /// <summary>
    /// SelItemWindow_All で選んだ ON条件項目の種類（SelectedItem.nType に入る値）。
    /// 番号は SelectedItem.TYPE_* / SelectedItem.nTypeON と同じ ON条件側の番号。
    /// </summary>
    public enum TypeFormat
    {
        Null = 0,                   // "-"（ホールド）
        In = 1,
        Out = 2,
        Flag = 3,
        MultiSel = 4,
        Run = 6,
        init = 7,
        Ether = 8,
        TP = 9,
        Timer = 10,
        Counter = 11,
        FreeInput = 12,
        Serial = 13,
        Jikoku = 14,
        Barcode = 15,
        BorderTimeReceive = 16,     // 時間
        Error = 18,                 // 切出しｴﾗｰ
        errTimeout = 19,            // ﾀｲﾑｱｳﾄｴﾗｰ
        errMecha = 20,              // 機器ｱﾗｰﾑ
        BarcodeScan = 21,
        TPJikoku = 22,
        // T1/T2/次のﾊﾞｰｺｰﾄﾞ/次のシリアルは SelectedItem.TYPE_T1～TYPE_SerialNext と同じ空き番号
        BorderTimeData = 23,        // T1
        BorderTimeData2 = 24,       // T2
        PollingNextBarcode = 25,    // 次のﾊﾞｰｺｰﾄﾞ
        PollingNextData = 26,       // 次のシリアル
        BarcodeClear = 28,          // バーコードクリア１
        BarcodeText = 29,           // バーコードテキストクリア
        BarcodeClearToroku = 30,    // バーコード登録クリア
        errReceive = 31,            // シリアル受信
        ErrLog = 32,                // ログエラー
        BarcodeSettingError = 33,   // バーコード切り出し失敗
        BorderSettingError = 34,    // シリアル切り出し失敗
        BarcodeClearData2 = 35,     // バーコードクリア２
    }

    /// <summary>
    /// SelItemWindow_All の RUN 一覧の行番号（"-", RUN, INIT の順）。
    /// </summary>
    public enum ListBoxNumRun
    {
        Hold = 0,   // -（ホールド）
        Run = 1,    // RUN
        Init = 2,   // INIT
    }
}
