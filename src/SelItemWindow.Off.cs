namespace WelvaVia
{
    /// <summary>
    /// SelItemWindow: OFF 条件選択 (SelItemWindow_off) で使う番号
    /// </summary>
    public partial class SelItemWindow
    {
        /// <summary>
        /// OFF 条件ウィンドウの各リスト内の行番号（リストに追加する順）。
        /// RUN リスト: "-", ONの条件, RUN ／ 時間リスト: 時間, T1, T2 ／ 次リスト: 次のﾊﾞｰｺｰﾄﾞ, 次のシリアル
        /// </summary>
        public enum Off_lst
        {
            Lst_None = 0,
            Lst_Run_jyouken = 1,
            Lst_Run = 2,

            Lst_Time_Time = 0,
            Lst_Time_T1 = 1,
            Lst_Time_T2 = 2,

            Lst_Next_Bar = 0,
            Lst_Next_Serial = 1,
        }

        /// <summary>
        /// OFF 条件の種類 (SelectedItem.nType)。SelItemWindow_off の読み込み側 switch と同じ番号。
        /// </summary>
        public enum Off_type
        {
            None = 0,
            Run_jyouken = 1,    //ONの条件
            IN = 2,
            OUT = 3,
            FLG = 4,
            TP = 5,
            MultiSel = 6,
            Run_Check = 8,      //RUN
            Time = 9,           //時間
            T1 = 10,
            T2 = 11,
            Ether = 12,
            Jikoku = 14,        //時刻
            TP_Jikoku = 15,     //TP時刻
            Next = 16,          //次のバーコード
            NextSerial = 17,    //次のシリアル
        }

        /// <summary>
        /// 番号を持たない OFF 条件 (RUN・時間・次… ) の nID。番号が無いので 0。
        /// </summary>
        public enum Nid
        {
            Said = 0,
        }
    }
}
