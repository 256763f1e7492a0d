using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// プログラム行の１項目（ON条件・OFF条件・結合記号・パターンなど）の選択内容。
    /// nType が項目の種類、nID がその種類の中の番号（0始まり）、nData が種類ごとの付加データ
    /// （ON/OFF の int、ValueData、BarcodeData、ValueData_DirectOrHensu のいずれか）。
    /// CustomInputBox は "programOutData[i].selItemOnItem1.signalitem.strName" などにバインドするので、
    /// 値の差し替えを通知する。
    /// </summary>
    [Serializable]
    public class SelectedItem : INotifyPropertyChanged
    {
        #region nType の値（ON条件側の番号）
        // 値は CommandConvert_Write.ONCommand_ONCondition の switch、シミュレータ
        // (SimulationWindow.Constructor.cs) と SelItemWindow_All の switch が使う番号に合わせてある。
        // 例: 1 → 装置種別 1 (IN)、8 → 4 (ETHER)、9 → 5 (TP)、4 → 6 (MULTI)、12 → 7 (FREE)、
        // 10/11/13 → 特殊機能（タイマ/カウンタ/シリアル）、14 → 14 (時刻)、22 → 28 (TP時刻)。
        public const int TYPE_in = 1;                   // IN
        public const int TYPE_out = 2;                  // OUT
        public const int TYPE_flg = 3;                  // FLAG
        public const int TYPE_multi = 4;                // 複数選択
        public const int TYPE_run = 6;                  // RUN
        public const int TYPE_ether = 8;                // ETHER
        public const int TYPE_TP = 9;                   // TP
        public const int TYPE_Timer = 10;               // タイマ
        public const int TYPE_Counter = 11;             // カウンタ
        public const int TYPE_Free = 12;                // 自由入力
        public const int TYPE_Serial = 13;              // シリアル
        public const int TYPE_clock = 14;               // 時刻 (signalJIKOKU)
        public const int TYPE_Barcode1_match = 15;      // バーコード一致
        public const int TYPE_Time = 16;                // 時間（周期）
        public const int TYPE_SerialOtL = 18;           // 切出しｴﾗｰ
        public const int TYPE_SerialTimeout = 19;       // ﾀｲﾑｱｳﾄｴﾗｰ
        public const int TYPE_SerialAlram = 20;         // 機器ｱﾗｰﾑ
        public const int TYPE_BarcodeScan = 21;         // ﾊﾞｰｺｰﾄﾞｽｷｬﾝ
        public const int TYPE_tima = 22;                // TP時刻 (signalTPJIKOKU)
        // T1/T2/次のﾊﾞｰｺｰﾄﾞ/次のシリアルは ON条件側の番号を持たない（装置へは "000000" で送られる）。
        // 他の値と重ならない空き番号 23～26 を割り当てている。
        public const int TYPE_T1 = 23;                  // T1
        public const int TYPE_T2 = 24;                  // T2
        public const int TYPE_BarcodeNext = 25;         // 次のﾊﾞｰｺｰﾄﾞ
        public const int TYPE_SerialNext = 26;          // 次のシリアル
        public const int TYPE_Barcode1_Clear = 28;      // バーコードクリア１
        public const int TYPE_BarcodeText_Clear = 29;   // バーコードテキストクリア
        public const int TYPE_BarcodeRegi_Clear = 30;   // バーコード登録クリア
        public const int TYPE_SerialReceive = 31;       // シリアル受信
        public const int TYPE_LogError = 32;            // ログエラー
        public const int TYPE_BarcodeError = 33;        // バーコード切り出し失敗
        public const int TYPE_SerialCutError = 34;      // シリアル切り出し失敗
        public const int TYPE_Barcode2_Clear = 35;      // バーコードクリア２
        #endregion

        /// <summary>
        /// ON条件項目の種類（SelItemWindow2 で使う名前）。値は TYPE_* と同じ番号。
        /// </summary>
        public enum nTypeON
        {
            Off = 0,                // "-"（指定なし）
            In = 1,
            Out = 2,
            Flg = 3,
            Multi = 4,
            Time_RUN_On = 6,        // RUN
            Time_RUN_Off = 7,       // INIT
            ETHER = 8,
            TPSW = 9,
            Timer = 10,
            Count = 11,
            Free_S = 12,
            Serial_RW = 13,
            Time_Jikoku = 14,
            BC = 15,
            ErrSERIAL = 18,         // 切出しｴﾗｰ
            ErrSERIALTIMEOUT = 19,  // ﾀｲﾑｱｳﾄｴﾗｰ
            ErrSERIALMECHA = 20,    // 機器ｱﾗｰﾑ
            BC_Run = 21,            // ﾊﾞｰｺｰﾄﾞｽｷｬﾝ
            TPTimeRUN = 22,         // TP時刻
            BtnClear = 28,          // バーコードクリア１
            BtnMemoryClear = 29,    // バーコードテキストクリア
            BtnMemoryClear1 = 30,   // バーコード登録クリア
            ErrSERIALANS = 31,      // シリアル受信
            Logerr = 32,            // ログエラー
            Err_MojiorErr = 33,     // バーコード切り出し失敗
            SerialTrim = 34,        // シリアル切り出し失敗
            BtnClear1 = 35,         // バーコードクリア２
        }

        /// <summary>ON条件の ON/OFF（nData の値: 1=ON, 2=OFF）</summary>
        public enum OnSelSwitchType1
        {
            On = 1,
            Off = 2,
        }

        /// <summary>OFF条件の ON/OFF（nData の値: 1=ON, 2=OFF）</summary>
        public enum OffSelSwitchType1
        {
            On = 1,
            Off = 2,
        }

        private int _nType;
        private int _nID;
        private object _nData;
        private SignalItem _signalitem;
        private Common.G_Func_Tima_Text _Tima;
        private Common.G_Func_Clock_Text _Clock;

        public SelectedItem()
        {
            _nType = 0;
            _nID = 0;
            // nData は ToString() や GetType() で読まれるので null にしない。
            _nData = 0;
            _signalitem = new SignalItem();
            // 読み込んだ行の時刻項目にも SetMain_str が呼ばれるので空の表示テキストを持たせる。
            _Tima = new Common.G_Func_Tima_Text();
            _Clock = new Common.G_Func_Clock_Text();
        }

        /// <summary>項目の種類</summary>
        public int nType
        {
            get { return _nType; }
            set { _nType = value; RaisePropertyChanged("nType"); }
        }

        /// <summary>種類の中の番号</summary>
        public int nID
        {
            get { return _nID; }
            set { _nID = value; RaisePropertyChanged("nID"); }
        }

        /// <summary>付加データ（int / ValueData / BarcodeData / ValueData_DirectOrHensu）</summary>
        public object nData
        {
            get { return _nData; }
            set { _nData = value; RaisePropertyChanged("nData"); }
        }

        /// <summary>表示に使う信号（名称・メモ）</summary>
        public SignalItem signalitem
        {
            get { return _signalitem; }
            set { _signalitem = value; RaisePropertyChanged("signalitem"); }
        }

        /// <summary>タイマ項目の単位表示（g_Func_Tima[n].Set_Text）</summary>
        public Common.G_Func_Tima_Text Tima
        {
            get { return _Tima; }
            set { _Tima = value; RaisePropertyChanged("Tima"); }
        }

        /// <summary>時刻項目の表示（g_Func_Clock[n].Set_Text）</summary>
        public Common.G_Func_Clock_Text Clock
        {
            get { return _Clock; }
            set { _Clock = value; RaisePropertyChanged("Clock"); }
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
