using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using static WelvaVia.UserControls.Func_Serial_Set;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow のメンバー（各パーツから使われるフィールド・列挙・補助メソッド）
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 列挙

        /// <summary>
        /// 条件の信号種別（SelectedItem.nType の値）。値は selItemOnItem1 の並びと同じ番号で、
        /// ON条件の種別コードは ItemSetting_ON がこの値に直す。
        /// </summary>
        public enum SignalType
        {
            Nothing = 0,
            IN = 1,
            OUT = 2,
            FLAG = 3,
            Multi = 4,
            CPUWarm = 6,        // selItemOnItem1[6]（RUN、機器コード 11）
            CPURun = 7,         // selItemOnItem1[7]（INIT、機器コード 12）
            Ether = 8,
            Text = 9,           // TP
            Timer = 10,
            Counter = 11,
            Free = 12,
            Serial = 13,
            RTC = 14,           // 時刻
            StartUpTime = 16,   // 周期（起動後の経過時間）
            CPUError = 17,      // 信号変化
            // 以下はログ条件の読込みでだけ出る種別で、編集画面では選べない。値は上と重ならなければよい。
            Serial_Other = 40,
            /// <summary>
            /// Members from here on take 41, 42, and so on in declaration order. Inserting or
            /// reordering a line changes every later value.
            /// </summary>
            Error,
            CompileVer,
            DataAggregationTime,
            CompileTime,
            MasterId,
            CPUTIMER,
            NandWorkSize,
            Hash,
            SIOXType,
            Hash2nd,
            ConvertTime,
            SCPUFlashSize,
            STFTarget,
        }

        /// <summary>OFF条件の ON/OFF（selItemOffSwitch と同じ 1:ON 2:OFF）</summary>
        public enum OUTPattern
        {
            Nothing = 0,
            On = 1,
            Off = 2,
        }

        /// <summary>比較・読込み元（DataCompare などの Comp_Mode：0 ファイル、1 コントローラ）</summary>
        public enum EditMode
        {
            File = 0,
            CT = 1,
        }

        /// <summary>ON/OFF条件の項目種別（nType）</summary>
        public enum enItemKind
        {
            ITEM_CLOCK = 14,
        }

        /// <summary>時刻の「毎年」「毎月」指定（Calender_Data.MyYear / MyMonth）</summary>
        public enum MYYEAR_MYMONTH
        {
            DONTCARE = 0,
            USE = 1,
        }

        /// <summary>
        /// 時刻の種類（G_Func_Clock.Type）。0 カレンダー、1 毎年、2 毎月、6 毎年毎月。
        /// 3 曜日、4 第X曜日、5 毎日 は名前を使うところがない。
        /// </summary>
        public enum CLOCK_TYPE
        {
            MONTH_DAY = 0,
            MONTH_DAY_EVERY = 1,
            TIME = 2,
            WDAY = 6,
        }

        /// <summary>カウンタ入力の加算／減算（INDEC_Data.INorDEC）</summary>
        public enum COUNTA_INDEC
        {
            IN = 1,
            DEC = 2,
        }

        /// <summary>
        /// シリアル（g_Err_Func_Serial[i].Err）のエラー欄の番号。番号は画面の欄の並び
        /// （0 有効、1 送信信号、2 コマンド、3 切出し有効、4 開始、5 文字数、6 受信No、7 受信データ、
        /// 8 クリア信号、9 開始文字、10 カウント、11 終端文字、12 後）と同じ。
        /// </summary>
        public enum E_Err_Serial
        {
            /// <summary>
            /// Values are screen field positions, not a run: 3, 10 and 12 have no name here.
            /// </summary>
            E_ERR_SERIAL_NONAME = 0,
            E_ERR_SERIAL_EXEKIND = 1,
            E_ERR_SERIAL_COMMAND = 2,
            E_ERR_SERIAL_CLIP1 = 4,
            E_ERR_SERIAL_CLIP2 = 5,
            E_ERR_SERIAL_CLIP3 = 6,
            E_ERR_SERIAL_SER = 7,
            E_ERR_SERIAL_CLEAR = 8,
            E_ERR_SERIAL_CUTSTART = 9,
            E_ERR_SERIAL_CUTEND = 11,
        }

        /// <summary>
        /// シリアル通信設定（g_Err_Func_Serial_Set.Err）のエラー欄の番号。画面の欄は 0 機器、1 通信速度、
        /// 2 データビット、3 パリティ、4 ストップビット、5 改行、6 タイムアウト、7 エラーチェック文字、
        /// 8 受信モード、9 受信タイムアウト、10 終端コード有効、11 終端コード。
        /// </summary>
        public enum E_Err_Serial_Set
        {
            E_ERR_SETTASK = 0,
            E_ERR_SETBAUD = 1,
            E_ERR_SETBIT = 2,
            E_ERR_SETPARI = 3,
            E_ERR_SETRS232C = 4,
            E_ERR_SETCR = 5,
            E_ERR_SETRS232C_TIME = 6,
            E_ERR_SETASCII = 7,
            E_ERR_SETMODE_TIME = 8,
            E_ERR_SETMODE_USB = 9,
            E_ERR_SETRS232C_SHAKE = 10,
            E_ERR_SETMODE_NOISE = 11,
        }

        /// <summary>
        /// バーコード その他設定（g_Err_Func_Barcode.Err）のエラー欄の番号。1 タイムアウト、5 終了コード、
        /// 切出し1の開始文字 9・終端文字 11、切出し2の開始文字 14・終端文字 18。
        /// </summary>
        public enum E_Err_Barcode
        {
            E_ERR_BARCODE_KEY = 1,
            E_ERR_BARCODE_APPEND = 5,
            E_ERR_BARCODE_CUTSTART1 = 9,
            E_ERR_BARCODE_CUTEND1 = 11,
            E_ERR_BARCODE_CUTSTART2 = 14,
            E_ERR_BARCODE_CUTEND2 = 18,
        }

        /// <summary>ハードタイマのエラー欄（T1、T2）</summary>
        public enum E_Err_HardTima
        {
            E_ERR_HARDTIMA_T1 = 0,
            E_ERR_HARDTIMA_T2 = 1,
        }

        /// <summary>INIT のエラー欄</summary>
        public enum E_Err_Init
        {
            E_ERR_INIT_VALUE = 0,
        }

        /// <summary>ON/OFF繰返し 1～3 の ON時間・OFF時間のエラー欄</summary>
        public enum E_Err_ONOFFroop
        {
            E_ERR_ONOFF_ON1 = 0,
            E_ERR_ONOFF_OFF1 = 1,
            E_ERR_ONOFF_ON2 = 2,
            E_ERR_ONOFF_OFF2 = 3,
            E_ERR_ONOFF_ON3 = 4,
            E_ERR_ONOFF_OFF3 = 5,
        }

        /// <summary>切出しの開始／終了の決め方（Cut_Start_How / Cut_End_How）：1 位置、2 文字</summary>
        public enum E_CUT_CHARACTER
        {
            E_CUT_CHARACTER_POSITION = 1,
            E_CUT_CHARACTER_EXIT = 2,
        }

        /// <summary>照合方法（G_Func_Barcode_Data.Regex_Check）のうち文字数を使う 6、7</summary>
        public enum E_SER_CUT
        {
            E_SERIAL_6 = 6,
            E_SERIAL_7 = 7,
        }

        /// <summary>フリーのボタンの種別（Tag_kind）：0 区別なし、1 OFF側、2 ON側</summary>
        public enum G_FUNC_TAG_KIND
        {
            G_FUNC_STRINGS = 0,
            G_FUNC_STRINGS_1 = 1,
            G_FUNC_STRINGS_2 = 2,
        }

        /// <summary>シリアルの送信信号の種別（Send_Signal_Tag_kind）</summary>
        public enum G_SERIAL_SIGNAL
        {
            SENDSIGNAL_NONE = 0,
        }

        /// <summary>
        /// テキスト書込みの書込み元（Write[i].KindScan）：1 フリーテキスト、2 マスター、3 シリアルの受信データ
        /// </summary>
        public enum SCAN_EVENT_22
        {
            FTEXT = 1,
            MTEXT = 2,
            CDATA = 3,
        }

        /// <summary>ファンクションツリーのグループ番号（Common.cTreeViewDatas の添字、Common.TreeChild と同じ）</summary>
        public enum E_Kind_Tree_Ver
        {
            E_KT_FUNC_TIMA = 0,
            E_KT_FUNC_COUNTA = 1,
            E_KT_FUNC_MULTI = 2,
            E_KT_FUNC_FREE = 3,
            E_KT_FUNC_BARCODE_WRITE = 4,
            E_KT_FUNC_SERIAL = 5,
            E_KT_FUNC_BARCODE_OTHER = 6,
            E_KT_FUNC_INIT = 7,
            E_KT_FUNC_ONOFFROOP = 8,
            E_KT_FUNC_HARDTIMA = 9,
            E_KT_FUNC_CLOCK = 10,
        }

        /// <summary>バーコードグループ（E_KT_FUNC_BARCODE_WRITE）の子の番号</summary>
        public enum E_Kind_Tree_Ver_Ver4
        {
            E_KT_FUNC_BARCODE_WRITE_MATCH = 0,
            E_KT_FUNC_BARCODE_WRITE_WRITE = 1,
        }

        /// <summary>MessageBox_Ex_Window のボタン</summary>
        public enum MessageBoxButton_FO
        {
            /// <summary>
            /// Implicit values 0 and 1. Only Button_YesNo_YESDef is tested; any other value gives
            /// an OK-only box.
            /// </summary>
            Button_OK_OKDef,
            Button_YesNo_YESDef,
        }

        /// <summary>MessageBox_Ex_Window のアイコン</summary>
        public enum MessageBoxImage_FO
        {
            IconInformation_PIC,
            IconWarning_PIC,
            IconQuestion_PIC,
        }
        #endregion

        #region フィールド

        /// <summary>比較・読込み用のデータ（コントローラやファイルから読んだ側）</summary>
        public static CommonData m_Comp_CommonData = new CommonData();

        /// <summary>テスト用の部分読込み／書込みの対象（0 は通常の全体処理）</summary>
        public int test_num = 0;

        /// <summary>読込み・書込み・比較・モニタの通信対象の選択（WinComu_Select に渡す）</summary>
        public static WinComu_Select.Comu_select_class _class = new WinComu_Select.Comu_select_class();

        /// <summary>シリアルのオートスキャンで USB を開いたか</summary>
        private bool _usbAble = false;

        /// <summary>起動時に開く .siox ファイルのパス（空なら開かない）</summary>
        public string picFilePass = "";

        /// <summary>フラグ行のドラッグが掴み（DragBorder）から始まったか</summary>
        private bool bOK = false;

        /// <summary>lstOut / lstFlg の選択を片方だけにする処理の再入防止</summary>
        private bool Notnull = false;

        /// <summary>1 の間はアンドゥの記録をしない（ファイル読込み中など）</summary>
        public static int URskip = 0;

        /// <summary>アンドゥ／リドゥで持つ世代数（どこにも決まりがないので 20 とする）</summary>
        public const int Undo_Redo = 20;

        /// <summary>いま表示している世代の番号</summary>
        public static int Undo_Redo_CurrentNumber = 0;

        /// <summary>リドゥで戻れる最新の世代の番号</summary>
        public static int Redo_able_Number = 0;

        /// <summary>アンドゥ／リドゥの世代（Undo_Redo 個）</summary>
        public static List<Undo_Redo_Data> undo_redo_Data = new List<Undo_Redo_Data>();

        /// <summary>いまの状態（記録するか比べるための作業用）</summary>
        public static Undo_Redo_Data undo_Redo_Data_Check = new Undo_Redo_Data();

        /// <summary>ドラッグ中のフラグ行の影</summary>
        private DragAdorner dragGhost;
        /// <summary>マウスを押したフラグ行</summary>
        private ListBoxItem dragItem;
        /// <summary>マウスを押した位置（行の中の座標）</summary>
        private Point dragStartPos;

        /// <summary>開いているモニタ画面（閉じると null）</summary>
        public MonitorWindow MonitorWin;

        /// <summary>言語コード（Now_Langage の番号順）。ResourceDictionary/StringResource.&lt;code&gt;.xaml を読む</summary>
        public static string[] strLanguageCode = { "ja-JP", "en-US" };
        #endregion

        #region メッセージボックス
        /// <summary>
        /// ボタンとアイコンを名前で指定するメッセージボックス。はい／いいえは OK／キャンセルの形で出し、
        /// OK（はい）のとき true。問い合わせのアイコンは MessageBoxEX にないので情報のアイコンで出す。
        /// </summary>
        public bool MessageBox_Ex_Window(MessageBoxButton_FO button, MessageBoxImage_FO image, string str)
        {
            int okCancel = (button == MessageBoxButton_FO.Button_YesNo_YESDef)
                ? (int)MessageBoxEX.OKCancel_Type.OKCancel
                : (int)MessageBoxEX.OKCancel_Type.OK;
            int err = (image == MessageBoxImage_FO.IconWarning_PIC)
                ? (int)MessageBoxEX.Err_Type.Warning
                : (int)MessageBoxEX.Err_Type.Info;
            return MessageBox_Ex_Window(okCancel, err, str);
        }
        #endregion

        #region デバッグ
        /// <summary>
        /// デバッグ用テキストファイル出力：USB の処理のあとの状態（ステータスバーの文とエラー番号）を
        /// プログラムのログ（FileLog）に1行書く。ワーカースレッドからも呼ばれる。
        /// </summary>
        public void DebugTxtDisplay()
        {
            // m_CommonData can be null; the message is then empty. The method touches no control
            // itself.
            string msg = (m_CommonData != null) ? m_CommonData.StatusBarMsg : "";
            FileLog.setMessage("USB: " + (msg ?? "") + " (ErrorNo " + Common.g_ErrorNo.ToString() + ")");
        }
        #endregion

        #region 初期値
        /// <summary>
        /// INI設定：ファンクションの設定値とエラー表示を初期値にする（起動時とすべてクリアの後）。
        /// 初回はファンクションツリーを作る（エラー表示の初期化がツリーの項目を使うため）。
        /// </summary>
        public void Ini_Value_Set()
        {
            // The tree is built only once. Later calls, after clearing everything, keep the same
            // tree objects and their headers.
            if (Common.cTreeViewDatas.Count == 0)
            {
                Tree_Make();
            }

            // 表示用
            Common.g_Func_Tima = Tima_Reset(9999, Common.g_Func_Tima);
            Common.g_Func_Counta = Counta_Reset(9999, Common.g_Func_Counta);
            Common.g_Func_Multi = Multi_Reset(9999, Common.g_Func_Multi);
            Common.g_Func_Free = Free_Reset(9999, Common.g_Func_Free);
            Common.g_Func_Serial_Set = Serial_Set_Reset(Common.g_Func_Serial_Set);
            Common.g_Func_Serial = Serial_Reset(9999, Common.g_Func_Serial);
            Common.g_Func_Barcode = Barcode_Reset_All(Common.g_Func_Barcode);
            Common.g_Func_INIT = INIT_Reset(Common.g_Func_INIT);
            Common.g_Func_ONOFFroop = ONOFFroop_Reset(Common.g_Func_ONOFFroop);
            Common.g_Func_Hardtima = Hardtima_Reset(Common.g_Func_Hardtima);
            Common.g_Func_Clock = Clock_Reset(9999, Common.g_Func_Clock);
            // 読込み用
            Common.g_Func_Tima_Read = Tima_Reset(9999, Common.g_Func_Tima_Read);
            Common.g_Func_Counta_Read = Counta_Reset(9999, Common.g_Func_Counta_Read);
            Common.g_Func_Multi_Read = Multi_Reset(9999, Common.g_Func_Multi_Read);
            Common.g_Func_Free_Read = Free_Reset(9999, Common.g_Func_Free_Read);
            Common.g_Func_Serial_Set_Read = Serial_Set_Reset(Common.g_Func_Serial_Set_Read);
            Common.g_Func_Serial_Read = Serial_Reset(9999, Common.g_Func_Serial_Read);
            Common.g_Func_Barcode_Read = Barcode_Reset_All(Common.g_Func_Barcode_Read);
            Common.g_Func_INIT_Read = INIT_Reset(Common.g_Func_INIT_Read);
            Common.g_Func_ONOFFroop_Read = ONOFFroop_Reset(Common.g_Func_ONOFFroop_Read);
            Common.g_Func_Hardtima_Read = Hardtima_Reset(Common.g_Func_Hardtima_Read);
            Common.g_Func_Clock_Read = Clock_Reset(9999, Common.g_Func_Clock_Read);

            // エラー表示
            Err_Message_Clear();
        }

        /// <summary>
        /// ファンクションツリーを作る。グループの並びは Common.TreeChild と同じ。番号のある機能の子の
        /// Tag は1始まりの番号（シリアルは 0 が通信設定）、バーコードの子は 0 照合テキスト・1 テキスト書込み。
        /// 子のないグループ（6～9）はそれ自体が項目。グループの見出しは Tree_Text_Set で付ける。
        /// </summary>
        private void Tree_Make()
        {
            Common.cTreeViewDatas.Clear();
            // The loop runs up to TreeChild.Clock inclusive, so the index in cTreeViewDatas equals
            // the TreeChild value. Tree_Text_Set and the lookups by (int)TreeChild rely on this.
            for (int item = 0; item <= (int)Common.TreeChild.Clock; item++)
            {
                // A group starts with Tag 9999. Groups without children are changed to Tag 0
                // below.
                Common.CTreeViewData group = new Common.CTreeViewData() { Item = item, Tag = 9999 };
                List<Common.CTreeViewData> children = null;
                switch ((Common.TreeChild)item)
                {
                    case Common.TreeChild.Tima:
                        children = Tree_Children(item, 1, Common.Tima_NUM, Common.Tima_Abb);
                        break;
                    case Common.TreeChild.Counta:
                        children = Tree_Children(item, 1, Common.Counta_NUM, Common.Counta_Abb);
                        break;
                    case Common.TreeChild.Multi:
                        children = Tree_Children(item, 1, Common.Multi_NUM, Common.Multi_Abb);
                        break;
                    case Common.TreeChild.Free:
                        children = Tree_Children(item, 1, Common.Free_NUM, Common.Free_Abb);
                        break;
                    case Common.TreeChild.Barcode:
                        children = new List<Common.CTreeViewData>()
                        {
                            new Common.CTreeViewData() { Item = item, Tag = 0 },
                            new Common.CTreeViewData() { Item = item, Tag = 1 },
                        };
                        break;
                    case Common.TreeChild.Serial:
                        children = Tree_Children(item, 1, Common.Serial_NUM, Common.Serial_Abb);
                        // Communication settings go in front with Tag 0, so the Serial group has
                        // Serial_NUM + 1 children. Tree_Text_Set labels child 0.
                        children.Insert(0, new Common.CTreeViewData() { Item = item, Tag = 0 });
                        break;
                    case Common.TreeChild.Clock:
                        children = Tree_Children(item, 1, Common.Clock_NUM, Common.Clock_Abb);
                        break;
                    default:
                        // バーコード その他設定・INIT・ON/OFF繰返し・ハードタイマは1項目だけ
                        group.Tag = 0;
                        break;
                }
                // For single-item groups, children stays null.
                group.Func_tree_childoren = children;
                Common.cTreeViewDatas.Add(group);
            }
            Tree_Text_Set();
        }

        /// <summary>
        /// Tags run from first to first + count - 1, each labelled abb plus its number. Example:
        /// first 1, count 3, abb "X" gives Tags 1, 2, 3 labelled X1, X2, X3.
        /// </summary>
        private static List<Common.CTreeViewData> Tree_Children(int item, int first, int count, string abb)
        {
            List<Common.CTreeViewData> list = new List<Common.CTreeViewData>();
            for (int i = 0; i < count; i++)
            {
                Common.CTreeViewData child = new Common.CTreeViewData() { Item = item, Tag = first + i };
                child.Set_Func_tree(abb + (first + i).ToString());
                list.Add(child);
            }
            return list;
        }

        /// <summary>ツリーのグループと名前の決まった項目の見出しを今の言語で付ける</summary>
        private void Tree_Text_Set()
        {
            // Does nothing until Tree_Make has added every group up to Clock.
            if (Common.cTreeViewDatas.Count <= (int)Common.TreeChild.Clock)
            {
                return;
            }
            // The key order must follow TreeChild (0 Timer … 10 Clock), one key per group. A new
            // group needs a key here at its index.
            string[] keys = { "Timer", "Counter", "Multi", "Free", "Barcode", "Serial", "Tree_BarcodeOther", "INIT_Set", "ONOFFroop_Set", "HardTima_Set", "Jikoku" };
            for (int i = 0; i < keys.Length; i++)
            {
                Common.cTreeViewDatas[i].Set_Func_tree(FindResource(keys[i]).ToString());
            }
            List<Common.CTreeViewData> bar = Common.cTreeViewDatas[(int)Common.TreeChild.Barcode].Func_tree_childoren;
            // bar[0] and bar[1] are the Tag 0 and Tag 1 children made in Tree_Make.
            bar[0].Set_Func_tree(FindResource("Function_Barcode_lst_P").ToString());
            bar[1].Set_Func_tree(FindResource("Tree_TextSet").ToString());
            Common.cTreeViewDatas[(int)Common.TreeChild.Serial].Func_tree_childoren[0].Set_Func_tree(FindResource("ComSet").ToString());
        }

        /// <summary>
        /// 信号選択画面の並び（列の順番と表示／非表示）を起動時の状態に戻す。
        /// </summary>
        public void Select_Value_Set()
        {
            Common.m_lstSelection.Clear();
            Common.m_lstSelection_b.Clear();
            // ON list 0–13 (14 entries), OFF list 0–10 (11), log list 0–6 (7). Each order list
            // starts as its own index, and every flag starts false.
            for (int i = 0; i <= 13; i++)
            {
                Common.m_lstSelection.Add(i);
                Common.m_lstSelection_b.Add(false);
            }
            Common.m_lstSelection_OFF.Clear();
            Common.m_lstSelection_b_OFF.Clear();
            for (int i = 0; i <= 10; i++)
            {
                Common.m_lstSelection_OFF.Add(i);
                Common.m_lstSelection_b_OFF.Add(false);
            }
            Common.m_lstSelection_Log.Clear();
            Common.m_lstSelection_b_Log.Clear();
            for (int i = 0; i <= 6; i++)
            {
                Common.m_lstSelection_Log.Add(i);
                Common.m_lstSelection_b_Log.Add(false);
            }
            // m_CommonData must already exist here.
            m_CommonData.StatusBarMsg = FindResource("SelectView_Reset_Done").ToString();
        }
        #endregion

        #region 言語
        /// <summary>言語の設定ファイル（ユーザーの機種リストと同じフォルダ）</summary>
        private static string IniFilePath()
        {
            // GetDirectoryName drops the last folder of the path. The file therefore sits in the
            // folder that contains the machine-list folder.
            return Path.GetDirectoryName(UserMachineFolder()) + @"\WelvaVia.ini";
        }

        /// <summary>ユーザーの機種リストのフォルダ（Read_File_User_SerialMachines・SerialMachineExport と同じ）</summary>
        private static string UserMachineFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + @"\EVRELIO\SiOX_Programmer\" + Common.D_XML_MASHINE_FOLDER;
        }

        /// <summary>
        /// 言語ファイルの読み込み：前回選んだ言語の番号を設定ファイル（Language=番号）から Now_Langage に読む。
        /// ファイルがないか値が正しくなければ今の言語のまま。
        /// </summary>
        public void ReadIni()
        {
            try
            {
                string path = IniFilePath();
                if (!File.Exists(path))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    // Splitting into at most 2 parts keeps any further '=' in the value. Lines
                    // without '=', such as the [Setting] header, give one part and are skipped.
                    string[] kv = line.Split(new char[] { '=' }, 2);
                    int code;
                    // The range check keeps Now_Langage a valid index into strLanguageCode. If
                    // several Language lines are valid, the last one wins.
                    if (kv.Length == 2 && kv[0].Trim() == "Language" && int.TryParse(kv[1].Trim(), out code)
                        && code >= 0 && code < strLanguageCode.Length)
                    {
                        Now_Langage = code;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read error only goes to the console, and the current language is kept.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>選んでいる言語の番号を設定ファイルに書く（次の起動で ReadIni が読む）</summary>
        private void WriteIni()
        {
            try
            {
                string path = IniFilePath();
                // CreateDirectory does nothing if the folder exists. It is needed on first run,
                // before the folder is made.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The whole file is rewritten with only this key, so no other entries survive.
                File.WriteAllText(path, "[Setting]\r\nLanguage=" + Now_Langage.ToString() + "\r\n", Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 言語を切り替えた後に、コードで入れている表示文字（選択肢の名前、既定の信号名、ファンクションの
        /// 見出し、ツリー、機種リスト、ログ画面）を新しい言語で入れ直す。利用者が入れたメモや設定値は変えない。
        /// XAML の DynamicResource の文字は辞書の差し替えで変わる。
        /// </summary>
        public void LangUpdate()
        {
            #region 既定の信号名
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                // Names are the resource prefix plus a 1-based number; i = 0 gives prefix + "1".
                m_CommonData.signalJIKOKU[i].strName = FindResource("CLK").ToString() + (i + 1).ToString();
            }
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                m_CommonData.signalTPJIKOKU[i].strName = FindResource("TPCLK").ToString() + (i + 1).ToString();
            }
            for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
            {
                m_CommonData.signalBARCODETEXT[i].strName = FindResource("BarcodeText").ToString() + (i + 1).ToString();
            }
            for (int i = 0; i < CommonData.TP_HENSU_NUM; i++)
            {
                m_CommonData.signalTPSEISU[i].strName = FindResource("TP整数").ToString() + (i + 1).ToString();
                m_CommonData.signalTPSHOSU[i].strName = FindResource("TP小数").ToString() + (i + 1).ToString();
            }
            for (int i = 0; i < CommonData.ETHER_HENSU_NUM; i++)
            {
                m_CommonData.signalEtherSEISU[i].strName = FindResource("Ether整数").ToString() + (i + 1).ToString();
                m_CommonData.signalEtherSHOSU[i].strName = FindResource("Ether小数").ToString() + (i + 1).ToString();
            }
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                m_CommonData.signalBarcode[i].strName = FindResource("BarMatch").ToString() + (i + 1).ToString();
                m_CommonData.signalBarcodeClear[i].strName = FindResource("最新スキャン値クリア").ToString() + (i + 1).ToString();
            }
            #endregion

            // 選択肢の名前（起動時と同じ）
            SelItem_Text_Set();

            // 行ごとに写した名前だけの OFF 条件（ONの条件・RUN・時間・T1・T2・次のﾊﾞｰｺｰﾄﾞ・次のシリアル）の名前も
            // 今の言語にし（表の番号は種類と同じ）、行の表示（変換した文字）を入れ直す
            foreach (ProgramData[] rows in new[] { m_CommonData.programOutData, m_CommonData.programFlgData })
            {
                foreach (ProgramData row in rows)
                {
                    foreach (SelectedItem off in new[] { row.selItemOffItem1, row.selItemOffItem2 })
                    {
                        // nType is used directly as the index into selItemOffItem1, so that table
                        // needs at least 18 entries. Other types keep the signal name the user
                        // picked.
                        if (off.nType == 1 || (off.nType >= 8 && off.nType <= 11) || off.nType == 16 || off.nType == 17)
                        {
                            off.signalitem.strName = m_CommonData.selItemOffItem1[off.nType].strName[0];
                        }
                    }
                    // The row is passed as both source and target, so only its display text is
                    // rebuilt from its own data.
                    DataIn(row, row);
                }
            }

            // ファンクションの表示文字（起動時と同じ）
            Func_Disp_Text_Set();
            // 開いているフリー／シリアルの番号はそのまま（Func_Disp_Open と同じ表示）
            if (Common.g_Func_SelectItem[0] == 3)
            {
                Common.chenge.Set_Func_free_lbl1_Text(Common.Free_Abb + Common.g_Func_SelectItem[1].ToString());
            }
            else if (Common.g_Func_SelectItem[0] == 5 && Common.g_Func_SelectItem[1] != 0)
            {
                Common.chenge.Set_Func_serial_lbl1_Text(Common.Serial_Abb + Common.g_Func_SelectItem[1].ToString());
            }

            // ツリーの見出しと機種リスト（言語ごとのファイル）
            Tree_Text_Set();
            try
            {
                // A failed machine-list read is only logged, and the rest of the language update
                // still runs.
                Read_File_SerialMachines();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // 開いているファンクションとツリーを入れ直す
            if (FunctionPanel.Children.Count != 0)
            {
                UserControls.Main_Function mf = (UserControls.Main_Function)FunctionPanel.Children[0];
                // Resources is set first so Disp_Chenge resolves text from the new dictionary.
                mf.Resources = Resources;
                mf.Disp_Chenge();
            }

            // ログ画面
            if (LogPanel.Children.Count != 0)
            {
                UserSD_Read sud = LogPanel.Children[0] as UserSD_Read;
                if (sud != null)
                {
                    sud.Resources = Resources;
                    sud.reflesh_lang();
                }
            }

            // Written last: if an earlier step throws outside a try, the new language is not
            // saved.
            WriteIni();
        }
        #endregion

        #region 表示倍率
        /// <summary>
        /// 表示倍率（％）：編集画面（タブ）を拡大・縮小する。0 以下は 100％ として扱う。
        /// </summary>
        public void FontSize_Chenge(int percent)
        {
            if (tabAll == null)
            {
                return;
            }
            if (percent <= 0)
            {
                percent = 100;
            }
            double scale = percent / 100.0;
            // LayoutTransform, unlike RenderTransform, makes the surrounding layout use the scaled
            // size. Example: 150 gives scale 1.5. At 100, Identity is used.
            tabAll.LayoutTransform = (percent == 100) ? Transform.Identity : new ScaleTransform(scale, scale);
        }

        /// <summary>倍率のコンボボックスで選んだ倍率にする</summary>
        private void FontSize_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem sel = FontSize_Combo.SelectedItem as ComboBoxItem;
            int percent;
            // Content such as "125%" becomes 125. Content that does not parse leaves the scale
            // unchanged.
            if (sel != null && int.TryParse(sel.Content.ToString().Replace("%", ""), out percent))
            {
                FontSize_Chenge(percent);
            }
        }
        #endregion

        #region フラグの挿入・削除
        /// <summary>
        /// フラグ flg_num（0始まり）の挿入（bIns = true）／削除（false）に合わせて、ファンクション
        /// （タイマ、カウンタ、シリアル、バーコード、フリー）のフラグ参照の番号をずらす。
        /// 挿入では flg_num 以降のフラグが +1、削除では flg_num より後ろのフラグが -1 になる。
        /// 削除するフラグ自体はどこからも使われていないことを InsertDeleteCheck が確かめている。
        /// 番号が変わったものがあれば true。
        /// </summary>
        public bool Function_InsertDelete(int flg_num, bool bIns)
        {
            bool bChenge = false;

            for (int ii = 0; ii < Common.Tima_NUM; ii++)
            {
                // Only the first Count_Data and Reset_Data entry of each timer is shifted.
                var cnt = Common.g_Func_Tima[ii].Count_Data[0];
                int n = InsertDelete_Shift(flg_num, bIns, cnt.Tag_kind, cnt.Tag_Num);
                if (n != cnt.Tag_Num)
                {
                    cnt.Tag_Num = n;
                    // After renumbering, the signal item and name are rebuilt from kind and new
                    // number, so no entry keeps the old flag's name.
                    cnt.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(cnt.Tag_kind, n);
                    cnt.Signal = Common.ctrlUsbDevice.Signal_Swich(cnt.Tag_kind, n);
                    bChenge = true;
                }
                var res = Common.g_Func_Tima[ii].Reset_Data[0];
                n = InsertDelete_Shift(flg_num, bIns, res.Tag_kind, res.Tag_Num);
                if (n != res.Tag_Num)
                {
                    res.Tag_Num = n;
                    res.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(res.Tag_kind, n);
                    res.Signal = Common.ctrlUsbDevice.Signal_Swich(res.Tag_kind, n);
                    bChenge = true;
                }
            }

            for (int ii = 0; ii < Common.Counta_NUM; ii++)
            {
                foreach (var indec in Common.g_Func_Counta[ii].INDEC_Data)
                {
                    int n = InsertDelete_Shift(flg_num, bIns, indec.Tag_kind, indec.Tag_Num);
                    if (n != indec.Tag_Num)
                    {
                        indec.Tag_Num = n;
                        indec.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(indec.Tag_kind, n);
                        indec.Signal = Common.ctrlUsbDevice.Signal_Swich(indec.Tag_kind, n);
                        bChenge = true;
                    }
                }
                // Every INDEC_Data entry is shifted, but only the first RES_Data entry.
                var res = Common.g_Func_Counta[ii].RES_Data[0];
                int n2 = InsertDelete_Shift(flg_num, bIns, res.Tag_kind, res.Tag_Num);
                if (n2 != res.Tag_Num)
                {
                    res.Tag_Num = n2;
                    res.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(res.Tag_kind, n2);
                    res.Signal = Common.ctrlUsbDevice.Signal_Swich(res.Tag_kind, n2);
                    bChenge = true;
                }
            }

            for (int ii = 0; ii < Common.Serial_NUM; ii++)
            {
                var ser = Common.g_Func_Serial[ii];
                int n = InsertDelete_Shift(flg_num, bIns, ser.Send_Signal_Tag_kind, ser.Send_Signal_Tag_Num);
                if (n != ser.Send_Signal_Tag_Num)
                {
                    ser.Send_Signal_Tag_Num = n;
                    ser.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(ser.Send_Signal_Tag_kind, n);
                    ser.Send_Signal = Common.ctrlUsbDevice.Signal_Swich(ser.Send_Signal_Tag_kind, n);
                    bChenge = true;
                }
                var clr = ser.ClearData_Data;
                n = InsertDelete_Shift(flg_num, bIns, clr.Tag_Kind, clr.Tag_Num);
                if (n != clr.Tag_Num)
                {
                    clr.Tag_Num = n;
                    clr.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(clr.Tag_Kind, n);
                    clr.Signal = Common.ctrlUsbDevice.Signal_Swich(clr.Tag_Kind, n);
                    bChenge = true;
                }
            }

            // バーコード：テキストクリア、書込み値クリア、切出しごとのスキャン値クリア、テキスト書込み
            List<Common.G_Func_Barcode_ClearData> clears = new List<Common.G_Func_Barcode_ClearData>();
            clears.Add(Common.g_Func_Barcode.ClearData_BarcodeText);
            clears.Add(Common.g_Func_Barcode.ClearData_WriteValue);
            foreach (var cut in Common.g_Func_Barcode.CutDatas)
            {
                clears.Add(cut.ClearData_ScanValue);
            }
            foreach (var clr in clears)
            {
                int n = InsertDelete_Shift(flg_num, bIns, clr.Tag_Kind, clr.Tag_Num);
                if (n != clr.Tag_Num)
                {
                    clr.Tag_Num = n;
                    clr.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(clr.Tag_Kind, n);
                    clr.Signal = Common.ctrlUsbDevice.Signal_Swich(clr.Tag_Kind, n);
                    bChenge = true;
                }
            }
            for (int ii = 0; ii < CommonData.BARCODE_WRITE_NUM; ii++)
            {
                var wr = Common.g_Func_Barcode.Write[ii];
                int n = InsertDelete_Shift(flg_num, bIns, wr.Tag_Kind, wr.Tag_Num);
                if (n != wr.Tag_Num)
                {
                    wr.Tag_Num = n;
                    wr.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(wr.Tag_Kind, n);
                    wr.Signal = Common.ctrlUsbDevice.Signal_Swich(wr.Tag_Kind, n);
                    bChenge = true;
                }
            }

            // フリー：ボタンの番号と表示名
            for (int ii = 0; ii < Common.Free_NUM; ii++)
            {
                foreach (var btn in Common.g_Func_Free[ii].Btn)
                {
                    int n = InsertDelete_Shift(flg_num, bIns, btn.Tag_kind, btn.Tag_Num);
                    if (n != btn.Tag_Num)
                    {
                        btn.Tag_Num = n;
                        // Tag_Num is 1-based, hence n - 1. A shifted number is always at least 1
                        // (delete needs tag > flg_num + 1; insert gives at least 2), so the index
                        // is never negative.
                        btn.Name = m_CommonData.signalFLAG[n - 1].strName;
                        bChenge = true;
                    }
                }
            }

            return bChenge;
        }

        /// <summary>
        /// 参照 tag_kind / tag_num（1始まり）が挿入・削除でずれるフラグなら新しい番号を、そうでなければ
        /// tag_num をそのまま返す。種別 3 がフラグ。挿入で最後のフラグの先へは出さない。
        /// </summary>
        private static int InsertDelete_Shift(int flg_num, bool bIns, int tag_kind, int tag_num)
        {
            // Kind 3 is FLAG, the same number as in the signal selection window.
            if (tag_kind != 3)
            {
                return tag_num;
            }
            // Insert at flg_num 4 (flag 5): flags 5 … FLG_NUM-1 move up by one, and flag FLG_NUM
            // stays as it is. Delete at flg_num 4: flags 6 and up move down, and 5 itself is
            // unchanged.
            if (bIns)
            {
                if (tag_num >= flg_num + 1 && tag_num < Common.FLG_NUM)
                {
                    return tag_num + 1;
                }
            }
            else
            {
                if (tag_num > flg_num + 1)
                {
                    return tag_num - 1;
                }
            }
            return tag_num;
        }
        #endregion

        #region シリアル機種登録
        /// <summary>
        /// 機種リストに書く文字に直す（ASCII_Change の逆）：制御文字・記号・その他の文字を
        /// D_ASCII_*_CONV の表示用の文字にする。表にない文字はそのまま。
        /// プロジェクトファイルの保存（FileWrite2）も、コマンドの CR・LF・空白を 1 行に収めるのに使う。
        /// </summary>
        internal static string ASCII_Chenge2(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Null or empty input gives "".
                return "";
            }
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                string conv = null;
                // Tables are searched control, then symbol, then other, and the first match wins.
                // The "conv == null" tests stop the later loops once a match is found.
                for (int j = 0; j < Common.D_ASCII_CONTROL_CHARACTOR_CONV.Length && conv == null; j++)
                {
                    if ((char)Common.D_ASCII_CONTROL_CHARACTOR_byte[j] == c)
                    {
                        conv = Common.D_ASCII_CONTROL_CHARACTOR_CONV[j];
                    }
                }
                for (int j = 0; j < Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Length && conv == null; j++)
                {
                    if ((char)Common.D_ASCII_SYMBOL_CHARACTOR_byte[j] == c)
                    {
                        conv = Common.D_ASCII_SYMBOL_CHARACTOR_CONV[j];
                    }
                }
                for (int j = 0; j < Common.D_ASCII_Ather_CHARACTOR_CONV.Length && conv == null; j++)
                {
                    // The other-character byte table is read from offset 127, so CONV entry j
                    // pairs with byte j + 127.
                    if ((char)Common.D_ASCII_Ather_CHARACTOR_byte[j + 127] == c)
                    {
                        conv = Common.D_ASCII_Ather_CHARACTOR_CONV[j];
                    }
                }
                if (conv != null)
                {
                    sb.Append(conv);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 新しい機種をユーザーの機種リストに追加する。機種名・メーカー・種類と基本の通信設定で
        /// 項目を作ってから、UserMashine_Edit（種別 0：登録）でテンプレートと通信設定を書き込む。
        /// </summary>
        public void UserMashine_Add(Forms.SerialMachineExport.MachineClass serialMachineExport, MachineAddClass machineAddClass)
        {
            try
            {
                string xmlFolder = UserMachineFolder();
                string xmlPath = xmlFolder + @"\" + Common.D_XML_MASHINE;
                // On the first add, the bundled list is copied from the process's current
                // directory, so the user list starts with the bundled machines.
                if (!File.Exists(xmlPath))
                {
                    Directory.CreateDirectory(xmlFolder);
                    File.Copy(Environment.CurrentDirectory + @"\" + Common.D_XML_MASHINE, xmlPath, true);
                }
                XElement xmlStore = XElement.Load(xmlPath);
                xmlStore.Add(new XElement("Machine",
                    new XElement("Name", serialMachineExport.Model),
                    new XElement("Maker", serialMachineExport.Maker),
                    new XElement("Kind", serialMachineExport.Kind),
                    new XElement("CommSettings",
                        new XElement("CommSpeed", machineAddClass.Speed),
                        new XElement("DataBitLength", machineAddClass.Databit),
                        new XElement("ParityCheck", machineAddClass.Parity),
                        new XElement("StopBitLength", machineAddClass.Stopbit),
                        new XElement("ExitCode", machineAddClass.ExitCode))));
                xmlStore.Save(xmlPath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // On any failure the template step below is skipped.
                return;
            }
            // Runs only after the new Machine element has been saved. Type 0 means register.
            UserMashine_Edit(serialMachineExport, 0, 0, "", machineAddClass);
        }
        #endregion
    }
}
