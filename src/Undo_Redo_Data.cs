using System.Collections.Generic;
using System.Text;

namespace WelvaVia
{
    /// <summary>
    /// アンドゥ／リドゥ用の1世代分のデータ
    /// One snapshot of the whole project for undo/redo. Each area of the program is kept by a pair
    /// of methods: ～Edit stores a copy, ～Get gives it back. Most areas are stored as the same
    /// encoded strings that MainWindow builds (TimaCond_CR, Serial_Cond, ...) so that two
    /// snapshots compare with != (undo_redo_Data_Compare) and MainWindow.undo_redo_ProgramGet can
    /// parse them back. Program rows are kept as deep copies of their condition items.
    /// An area that was never stored gives "" (numbers "0"), so a fresh snapshot differs from any
    /// saved one.
    /// </summary>
    public class Undo_Redo_Data
    {
        #region 保存領域
        private string _Filename = "";
        private string _PRJname = "";
        private string _CTname = "";
        private string _CTtime = "";
        private string _Cycle = "";
        private string _Port = "";
        private string _DHCP = "";
        private string _TimeOutONOFF = "";
        /// <summary>
        /// TimeOut seconds and minutes start as "0", and their Edit methods fall back to "0" on
        /// null, unlike the string areas that default to "".
        /// </summary>
        private string _TimeOutSec = "0";
        private string _TimeOutMin = "0";
        private string _IPLimit = "";
        private int _KeybordLayout = 0;
        /// <summary>
        /// The network arrays start with four "0" parts each, and the MAC address with six empty
        /// parts.
        /// </summary>
        private string[] _IP = { "0", "0", "0", "0" };
        private string[] _Subnet = { "0", "0", "0", "0" };
        private string[] _DefaultGateway = { "0", "0", "0", "0" };
        private string[] _MACAdress = { "", "", "", "", "", "" };

        private string _SerialMecha = "";
        private string _Barcode = "";
        private string _INIT = "";
        private string _dHardTimer1 = "";
        private string _dHardTimer2 = "";
        private string _dFlashInterval1 = "";
        private string _dFlashInterval2 = "";
        private string _dFlashInterval3 = "";
        private string _dFlashOnTime1 = "";
        private string _dFlashOnTime2 = "";
        private string _dFlashOnTime3 = "";

        private string _log_Byte = "0";
        private string _log_Check = "";
        /// <summary>
        /// Null means the log program was never stored, and log_DataGet then returns the caller's
        /// object unchanged.
        /// </summary>
        private ProgramRow _log_Data = null;

        // 出力(0～OUT_NUM-1)とフラグ(OUT_NUM～)のプログラム行
        private readonly Dictionary<int, ProgramRow> _inputbox_Data = new Dictionary<int, ProgramRow>();

        // 個別信号の備考
        private readonly Dictionary<int, string> _INmemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _OUTmemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _FLAGmemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Ethermemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _TPmemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Timermemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Countermemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Serialmemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Freememo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Jikokumemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _TPJikokumemo = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _multiselectmemo = new Dictionary<int, string>();

        // ファンクション
        private readonly Dictionary<int, string> _Tima_UpDown = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Tima_Unit = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Tima_EneDisa = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Tima_CountReset = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Counta_AdSubRes = new Dictionary<int, string>();
        /// <summary>
        /// Counter enable is the only dictionary area kept as an int rather than text. Its getter
        /// falls back to 0.
        /// </summary>
        private readonly Dictionary<int, int> _Counta_EneDisa = new Dictionary<int, int>();
        private readonly Dictionary<int, string> _Serial = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Jikoku = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Free = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _Barcode_Check = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _multiselect = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _onoff_multiselect = new Dictionary<int, string>();

        // ログの自由テキスト
        private readonly Dictionary<int, string> _log_FreeText = new Dictionary<int, string>();
        #endregion

        #region 共通処理
        /// <summary>
        /// A key that was never stored returns def, so reading any index never throws. Most areas
        /// use "", the timer numbers use "0".
        /// </summary>
        private static string Get(Dictionary<int, string> area, int i, string def = "")
        {
            string value;
            return area.TryGetValue(i, out value) ? value : def;
        }

        private static string[] CopyArray(string[] src)
        {
            // Clone copies only the array, but strings are immutable, so the caller and the
            // snapshot cannot change each other. A null array is stored as an empty one, so IPGet
            // then returns zero parts, not four.
            return src == null ? new string[0] : (string[])src.Clone();
        }

        /// <summary>
        /// プログラム行1つ分の保存内容：有効と各選択項目・時間・回数（MainWindow.DataIn で写す項目と
        /// ON/OFF の選択）。表示用の色（SelColor）は持たない。
        /// </summary>
        private class ProgramRow
        {
            /// <summary>
            /// These copies are never handed out directly; Fill deep-copies them again on the way
            /// out.
            /// </summary>
            public bool Enable;
            public SelectedItem selItemOnItem1, selItemOnItem2, selItemOnSwitch1, selItemOnSwitch2;
            public SelectedItem selItemOnConnect, selItemOnSituation, selItemOnTime;
            public SelectedItem selItemOffItem1, selItemOffItem2, selItemOffSwitch1, selItemOffSwitch2;
            public SelectedItem selItemOffConnect, selItemOnOffPattern;
            public ValueData_DirectOrHensu dTime1, dTime2, dTime3, nCountNum;
        }

        /// <summary>プログラム行の保存内容を作る（各項目は深いコピー）</summary>
        private static ProgramRow ToRow(ProgramData data)
        {
            // A null program stores null, which Fill later treats the same as never stored.
            if (data == null)
            {
                return null;
            }
            // Each item is deep-copied, so later edits to the live row do not reach the snapshot.
            // SelColor is not kept, so undo does not restore highlight colors.
            return new ProgramRow()
            {
                Enable = data.Enable,
                selItemOnItem1 = CopyHelper.DeepCopy(data.selItemOnItem1),
                selItemOnItem2 = CopyHelper.DeepCopy(data.selItemOnItem2),
                selItemOnSwitch1 = CopyHelper.DeepCopy(data.selItemOnSwitch1),
                selItemOnSwitch2 = CopyHelper.DeepCopy(data.selItemOnSwitch2),
                selItemOnConnect = CopyHelper.DeepCopy(data.selItemOnConnect),
                selItemOnSituation = CopyHelper.DeepCopy(data.selItemOnSituation),
                selItemOnTime = CopyHelper.DeepCopy(data.selItemOnTime),
                selItemOffItem1 = CopyHelper.DeepCopy(data.selItemOffItem1),
                selItemOffItem2 = CopyHelper.DeepCopy(data.selItemOffItem2),
                selItemOffSwitch1 = CopyHelper.DeepCopy(data.selItemOffSwitch1),
                selItemOffSwitch2 = CopyHelper.DeepCopy(data.selItemOffSwitch2),
                selItemOffConnect = CopyHelper.DeepCopy(data.selItemOffConnect),
                selItemOnOffPattern = CopyHelper.DeepCopy(data.selItemOnOffPattern),
                dTime1 = CopyHelper.DeepCopy(data.dTime1),
                dTime2 = CopyHelper.DeepCopy(data.dTime2),
                dTime3 = CopyHelper.DeepCopy(data.dTime3),
                nCountNum = CopyHelper.DeepCopy(data.nCountNum),
            };
        }

        /// <summary>
        /// 保存したプログラム行を data に写して返す。写す値も深いコピーにするので、戻した後に編集しても
        /// 保存内容は変わらない。保存していなければ data をそのまま返す。
        /// </summary>
        private static ProgramData Fill(ProgramRow row, ProgramData data)
        {
            // With nothing stored, data is returned as passed, even when it is null.
            if (row == null)
            {
                return data;
            }
            // With a stored row and a null target, a new ProgramData is created, so callers must
            // use the return value.
            if (data == null)
            {
                data = new ProgramData();
            }
            data.Enable = row.Enable;
            data.selItemOnItem1 = CopyHelper.DeepCopy(row.selItemOnItem1);
            data.selItemOnItem2 = CopyHelper.DeepCopy(row.selItemOnItem2);
            data.selItemOnSwitch1 = CopyHelper.DeepCopy(row.selItemOnSwitch1);
            data.selItemOnSwitch2 = CopyHelper.DeepCopy(row.selItemOnSwitch2);
            data.selItemOnConnect = CopyHelper.DeepCopy(row.selItemOnConnect);
            data.selItemOnSituation = CopyHelper.DeepCopy(row.selItemOnSituation);
            data.selItemOnTime = CopyHelper.DeepCopy(row.selItemOnTime);
            data.selItemOffItem1 = CopyHelper.DeepCopy(row.selItemOffItem1);
            data.selItemOffItem2 = CopyHelper.DeepCopy(row.selItemOffItem2);
            data.selItemOffSwitch1 = CopyHelper.DeepCopy(row.selItemOffSwitch1);
            data.selItemOffSwitch2 = CopyHelper.DeepCopy(row.selItemOffSwitch2);
            data.selItemOffConnect = CopyHelper.DeepCopy(row.selItemOffConnect);
            data.selItemOnOffPattern = CopyHelper.DeepCopy(row.selItemOnOffPattern);
            data.dTime1 = CopyHelper.DeepCopy(row.dTime1);
            data.dTime2 = CopyHelper.DeepCopy(row.dTime2);
            data.dTime3 = CopyHelper.DeepCopy(row.dTime3);
            data.nCountNum = CopyHelper.DeepCopy(row.nCountNum);
            return data;
        }
        #endregion

        #region プログラム
        /// <summary>プログラム行 i（出力は 0～、フラグは OUT_NUM～）を保存</summary>
        public void inputbox_DataEdit(int i, ProgramData data)
        {
            // Replaces any earlier snapshot of row i. A null data stores null, which reads back as
            // not stored.
            _inputbox_Data[i] = ToRow(data);
        }
        /// <summary>保存したプログラム行 i を data に写して返す</summary>
        public ProgramData inputbox_DataGet(int i, ProgramData data)
        {
            ProgramRow stored;
            // TryGetValue leaves stored null for an absent key, so Fill then returns data
            // unchanged.
            _inputbox_Data.TryGetValue(i, out stored);
            return Fill(stored, data);
        }

        /// <summary>ログ保存条件のプログラム</summary>
        public void log_DataEdit(ProgramData data)
        {
            _log_Data = ToRow(data);
        }
        public ProgramData log_DataGet(ProgramData data)
        {
            return Fill(_log_Data, data);
        }
        #endregion

        #region ファイル名・プロジェクト名
        /// <summary>
        /// Null is stored as "", so a null name and an empty name give the same snapshot value.
        /// </summary>
        public void FilenameEdit(string str) { _Filename = str ?? ""; }
        public string FilenameGet() { return _Filename; }

        public void PRJnameEdit(string str) { _PRJname = str ?? ""; }
        public string PRJnameGet() { return _PRJname; }
        #endregion

        #region 個別信号備考
        /// <summary>
        /// A null memo is stored as "", and an index never stored also reads "", so the two cases
        /// look the same.
        /// </summary>
        public void INmemoEdit(int i, string str) { _INmemo[i] = str ?? ""; }
        public string INmemoGet(int i) { return Get(_INmemo, i); }

        public void OUTmemoEdit(int i, string str) { _OUTmemo[i] = str ?? ""; }
        public string OUTmemoGet(int i) { return Get(_OUTmemo, i); }

        public void FLAGmemoEdit(int i, string str) { _FLAGmemo[i] = str ?? ""; }
        public string FLAGmemoGet(int i) { return Get(_FLAGmemo, i); }

        public void EthermemoEdit(int i, string str) { _Ethermemo[i] = str ?? ""; }
        public string EthermemoGet(int i) { return Get(_Ethermemo, i); }

        public void TPmemoEdit(int i, string str) { _TPmemo[i] = str ?? ""; }
        public string TPmemoGet(int i) { return Get(_TPmemo, i); }

        public void TimermemoEdit(int i, string str) { _Timermemo[i] = str ?? ""; }
        public string TimermemoGet(int i) { return Get(_Timermemo, i); }

        public void CountermemoEdit(int i, string str) { _Countermemo[i] = str ?? ""; }
        public string CountermemoGet(int i) { return Get(_Countermemo, i); }

        public void SerialmemoEdit(int i, string str) { _Serialmemo[i] = str ?? ""; }
        public string SerialmemoGet(int i) { return Get(_Serialmemo, i); }

        public void FreememoEdit(int i, string str) { _Freememo[i] = str ?? ""; }
        public string FreememoGet(int i) { return Get(_Freememo, i); }

        public void JikokurmemoEdit(int i, string str) { _Jikokumemo[i] = str ?? ""; }
        public string JikokumemoGet(int i) { return Get(_Jikokumemo, i); }

        public void TPJikokurmemoEdit(int i, string str) { _TPJikokumemo[i] = str ?? ""; }
        public string TPJikokumemoGet(int i) { return Get(_TPJikokumemo, i); }

        public void multiselectmemoEdit(int i, string str) { _multiselectmemo[i] = str ?? ""; }
        public string multiselectmemoGet(int i) { return Get(_multiselectmemo, i); }
        #endregion

        #region タイマ・カウンタ
        /// <summary>
        /// タイマ i：アップ／ダウン、単位、有効／無効は10進の文字列で、条件は TimaCond_CR の形式で保存
        /// </summary>
        public void TimaEdit(int i, int countUPDOWN, int Unit, int EneDisa, string CountResetData)
        {
            // The numbers are stored as decimal text so snapshots compare as strings. Any of them
            // that was never stored reads "0".
            _Tima_UpDown[i] = countUPDOWN.ToString();
            _Tima_Unit[i] = Unit.ToString();
            _Tima_EneDisa[i] = EneDisa.ToString();
            // The condition string is stored as given, in TimaCond_CR form; null becomes "".
            _Tima_CountReset[i] = CountResetData ?? "";
        }
        public string Tima_UpDownGet(int i) { return Get(_Tima_UpDown, i, "0"); }
        public string Tima_UnitGet(int i) { return Get(_Tima_Unit, i, "0"); }
        public string Tima_EneDisaGet(int i) { return Get(_Tima_EneDisa, i, "0"); }
        public string Tima_CountResetDataGet(int i) { return Get(_Tima_CountReset, i); }

        /// <summary>カウンタ i：加算／減算／リセット条件（CountaCond_CR の形式）と有効／無効</summary>
        public void CountaEdit(int i, string AdSubResData, int EneDisa)
        {
            _Counta_AdSubRes[i] = AdSubResData ?? "";
            // Kept as an int; an index never stored reads 0.
            _Counta_EneDisa[i] = EneDisa;
        }
        public string Counta_AdSubResDataGet(int i) { return Get(_Counta_AdSubRes, i); }
        public int Counta_EneDisaGet(int i)
        {
            int value;
            return _Counta_EneDisa.TryGetValue(i, out value) ? value : 0;
        }
        #endregion

        #region シリアル・時刻・バーコード・フリー・マルチ
        public void SerialMechaEdit(string str) { _SerialMecha = str ?? ""; }
        public string Serial_MachineGet() { return _SerialMecha; }

        /// <summary>
        /// Stored as given; an index never stored reads "".
        /// </summary>
        public void SerialEdit(int i, string str) { _Serial[i] = str ?? ""; }
        public string Serial_DataGet(int i) { return Get(_Serial, i); }

        public void JikokuEdit(int i, string str) { _Jikoku[i] = str ?? ""; }
        public string Jikoku_DataGet(int i) { return Get(_Jikoku, i); }

        public void BarocdeEdit(string str) { _Barcode = str ?? ""; }
        public string Barcode_DataGet() { return _Barcode; }

        public void Barocde_CheckEdit(int i, string str) { _Barcode_Check[i] = str ?? ""; }
        public string Barcode_Data_CheckGet(int i) { return Get(_Barcode_Check, i); }

        public void FreeEdit(int i, string str) { _Free[i] = str ?? ""; }
        public string Free_DataGet(int i) { return Get(_Free, i); }

        /// <summary>マルチ i の選択コマンド（g_0Rl_List）</summary>
        public void multiselectEdit(int i, string str) { _multiselect[i] = str ?? ""; }
        public string multiselectGet(int i) { return Get(_multiselect, i); }

        /// <summary>マルチ i の ON/OFF コマンド（g_0Re_List）</summary>
        public void onoff_multiselectEdit(int i, string str) { _onoff_multiselect[i] = str ?? ""; }
        public string onoff_multiselectGet(int i) { return Get(_onoff_multiselect, i); }
        #endregion

        #region INIT・ハードタイマ・ON/OFF繰返し
        public void INITdit(string str) { _INIT = str ?? ""; }
        public string INITGet() { return _INIT; }

        public void dHardTimer1Edit(string str) { _dHardTimer1 = str ?? ""; }
        public string dHardTimer1Get() { return _dHardTimer1; }
        public void dHardTimer2Edit(string str) { _dHardTimer2 = str ?? ""; }
        public string dHardTimer2Get() { return _dHardTimer2; }

        public void dFlashInterval1Edit(string str) { _dFlashInterval1 = str ?? ""; }
        public string dFlashInterval1Get() { return _dFlashInterval1; }
        public void dFlashInterval2Edit(string str) { _dFlashInterval2 = str ?? ""; }
        public string dFlashInterval2Get() { return _dFlashInterval2; }
        public void dFlashInterval3Edit(string str) { _dFlashInterval3 = str ?? ""; }
        public string dFlashInterval3Get() { return _dFlashInterval3; }

        public void dFlashOnTime1Edit(string str) { _dFlashOnTime1 = str ?? ""; }
        public string dFlashOnTime1Get() { return _dFlashOnTime1; }
        public void dFlashOnTime2Edit(string str) { _dFlashOnTime2 = str ?? ""; }
        public string dFlashOnTime2Get() { return _dFlashOnTime2; }
        public void dFlashOnTime3Edit(string str) { _dFlashOnTime3 = str ?? ""; }
        public string dFlashOnTime3Get() { return _dFlashOnTime3; }
        #endregion

        #region パラメータ（イーサネット・時刻・サイクル）
        /// <summary>
        /// The array is copied both on store and on read, so neither the caller's array nor a
        /// returned array can change the snapshot.
        /// </summary>
        public void IPEdit(string[] ar) { _IP = CopyArray(ar); }
        public string[] IPGet() { return CopyArray(_IP); }

        public void SubnetEdit(string[] ar) { _Subnet = CopyArray(ar); }
        public string[] SubnetGet() { return CopyArray(_Subnet); }

        public void DefaultGatewayEdit(string[] ar) { _DefaultGateway = CopyArray(ar); }
        public string[] DefaultGatewayGet() { return CopyArray(_DefaultGateway); }

        public void MACAdressEdit(string[] ar) { _MACAdress = CopyArray(ar); }
        public string[] MACAdressGet() { return CopyArray(_MACAdress); }

        public void PortEdit(string str) { _Port = str ?? ""; }
        public string PortGet() { return _Port; }

        /// <summary>DHCP は 0/1 を文字列で返す（undo_redo_ProgramGet は "1" と比べる）</summary>
        public void DHCPEdit(int value) { _DHCP = value.ToString(); }
        public string DHCPGet() { return _DHCP; }

        /// <summary>
        /// Stored as int text. It is "" until stored, so a value never stored is neither "0" nor
        /// "1".
        /// </summary>
        public void TimeOutONOFFEdit(int value) { _TimeOutONOFF = value.ToString(); }
        public string TimeOutONOFFGet() { return _TimeOutONOFF; }

        /// <summary>
        /// Null falls back to "0", the same as the initial value.
        /// </summary>
        public void TimeOutSecEdit(string str) { _TimeOutSec = str ?? "0"; }
        public string TimeOutSecGet() { return _TimeOutSec; }

        public void TimeOutMinEdit(string str) { _TimeOutMin = str ?? "0"; }
        public string TimeOutMinGet() { return _TimeOutMin; }

        public void CTnameEdit(string str) { _CTname = str ?? ""; }
        public string CTnameGet() { return _CTname; }

        public void CTTimeEdit(string str) { _CTtime = str ?? ""; }
        public string CTtimeGet() { return _CTtime; }

        public void CycleEdit(string str) { _Cycle = str ?? ""; }
        public string CycleGet() { return _Cycle; }

        /// <summary>
        /// A plain int, 0 until stored.
        /// </summary>
        public void KeybordLayoutEdit(int value) { _KeybordLayout = value; }
        public int KeybordLayoutGet() { return _KeybordLayout; }

        public void IPLimitEdit(string str) { _IPLimit = str ?? ""; }
        public string IPLimitGet() { return _IPLimit; }
        #endregion

        #region ログ
        /// <summary>
        /// Null falls back to "0", the same as the initial value.
        /// </summary>
        public void log_ByteEdit(string str) { _log_Byte = str ?? "0"; }
        public string log_ByteGet() { return _log_Byte; }

        public void log_CheckEdit(string str) { _log_Check = str ?? ""; }
        public string logCheckGet() { return _log_Check; }

        /// <summary>
        /// ログ自由テキスト i を0IEコマンドと同じ形で保存する：'0'、条件信号の種別(2桁16進)・
        /// 番号(4桁)・ON/OFF(1桁)、続けて i が FREETEXT_PRO_NUM 未満なら出力テキスト(NUL詰め16文字)、
        /// それ以外はメモ信号の種別(2桁)・番号(3桁)。undo_redo_ProgramGet がこの位置で読む。
        /// </summary>
        public void log_FreeTextEdit(LogFreeTextBlock block, int i)
        {
            // A null block stores "", which reads the same as an index never stored.
            if (block == null)
            {
                _log_FreeText[i] = "";
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Example: kind 0x12, number 0x34, ON 1 and text "AB" give "0" "12" "0034" "1"
            // followed by "AB" and 14 NULs, 24 characters for a text index. For a memo index, the
            // 2 and 3 hex digits make 13 characters. The format widths are minimums, so a larger
            // value adds digits and shifts the positions that undo_redo_ProgramGet reads.
            sb.Append('0');
            sb.Append(block.signal_joken.Tag_Kind.ToString("X2"));
            sb.Append(block.signal_joken.Tag_Num.ToString("X4"));
            sb.Append(block.signal_joken.ONOFF_Num.ToString("X1"));
            if (i < CommonData.FREETEXT_PRO_NUM)
            {
                // PadRight only pads: a text longer than 16 characters is kept whole and lengthens
                // the string.
                sb.Append((block.text_out ?? "").PadRight(16, '\0'));
            }
            else
            {
                // signal_memo is read only from FREETEXT_PRO_NUM on, while signal_joken is read
                // for every non-null block and must be set.
                sb.Append(block.signal_memo.Tag_Kind.ToString("X2"));
                sb.Append(block.signal_memo.Tag_Num.ToString("X3"));
            }
            _log_FreeText[i] = sb.ToString();
        }
        /// <summary>
        /// An index never stored reads "".
        /// </summary>
        public string log_FreeTextGet(int i) { return Get(_log_FreeText, i); }
        #endregion
    }
}
