using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// プログラム１行分（OUT／FLAG の各行、ログ出力条件）のデータ。
    /// CustomInputBox は "programOutData[i].selItemOnItem1" のようなパスでこのクラスのプロパティに
    /// バインドするので、どのプロパティも差し替えたときに変更を通知する（同じオブジェクトを
    /// 入れ直したときも通知し、中身を書き換えた後の再表示に使えるようにしている）。
    /// Sel*** は行の各表示欄の枠（比較・検索・エラー表示で色が変わる）。
    /// </summary>
    [Serializable]
    public class ProgramData : INotifyPropertyChanged
    {
        /// <summary>
        /// Each field backs one bindable property. Outside the constructor, write through the
        /// property: writing a field directly raises no PropertyChanged, so bound fields keep
        /// showing the old value.
        /// </summary>
        private bool _Enable;
        private bool _OUTorFLG;
        private SelectedItem _selItemOnItem1;
        private SelectedItem _selItemOnItem2;
        private SelectedItem _selItemOnSwitch1;
        private SelectedItem _selItemOnSwitch2;
        private SelectedItem _selItemOnConnect;
        private SelectedItem _selItemOnSituation;
        private SelectedItem _selItemOnTime;
        private SelectedItem _selItemOffItem1;
        private SelectedItem _selItemOffItem2;
        private SelectedItem _selItemOffSwitch1;
        private SelectedItem _selItemOffSwitch2;
        private SelectedItem _selItemOffConnect;
        private SelectedItem _selItemOnOffPattern;
        private ValueData_DirectOrHensu _dTime1;
        private ValueData_DirectOrHensu _dTime2;
        private ValueData_DirectOrHensu _dTime3;
        private ValueData_DirectOrHensu _nCountNum;
        private SelColor _OUT_Enabled;
        private SelColor _SelSetting;
        private SelColor _SelByte;
        private SelColor _Sel01_1_01;
        private SelColor _Sel01_2_01;
        private SelColor _Sel01_2_02;
        private SelColor _Sel01_2_03_Time;
        private SelColor _Sel01_3_01;
        private SelColor _Sel01_3_02;
        private SelColor _Sel01_3_03_Counter;
        private SelColor _Sel01_4_01;
        private SelColor _Sel01_4_02;
        private SelColor _Sel01_5_01;
        private SelColor _Sel01_5_02;
        private SelColor _Sel01_5_03_Serial;
        private SelColor _Sel01_6_01;
        private SelColor _Sel01_6_02;
        private SelColor _Sel01_6_03_value;
        private SelColor _Sel01_6_04;
        private SelColor _Sel01_7_01;
        private SelColor _Sel01_8_01;
        private SelColor _Sel01_9_01;
        private SelColor _Sel01_9_02;
        private SelColor _Sel01_9_03;
        private SelColor _Sel01_10_01;
        private SelColor _Sel01_11_01;
        private SelColor _Sel01_11_02;
        private SelColor _Sel01_11_03;
        private SelColor _Sel01_12_01;
        private SelColor _Sel01_12_02;
        private SelColor _Sel01_12_03;
        private SelColor _Sel02_1_01;
        private SelColor _Sel02_1_02;
        private SelColor _Sel02_1_03;
        private SelColor _Sel02_2_01;
        private SelColor _Sel02_2_02;
        private SelColor _Sel02_2_03;
        private SelColor _Sel02_3_01;
        private SelColor _Sel02_3_02;
        private SelColor _Sel02_3_03;
        private SelColor _Sel02_3_05;
        private SelColor _Sel03_1_01;
        private SelColor _Sel03_2_01;
        private SelColor _Sel03_2_02;
        private SelColor _Sel03_3_01;
        private SelColor _Sel03_4_01;
        private SelColor _Sel03_5_01;
        private SelColor _Sel03_6_01;
        private SelColor _Sel03_6_02;
        private SelColor _Sel03_7_01;
        private SelColor _Sel03_8_01;
        private SelColor _Sel03_8_02;
        private SelColor _Sel03_9_01;
        private SelColor _Sel03_9_02;
        private SelColor _Sel03_9_03;
        private SelColor _Sel03_10_01;
        private SelColor _Sel03_10_02;
        private SelColor _Sel03_10_03;
        private SelColor _Sel03_11_01;
        private SelColor _Sel03_11_02;
        private SelColor _Sel03_11_03;
        private SelColor _Sel03_12_01;
        private SelColor _Sel03_12_02;
        private SelColor _Sel03_13_01;
        private SelColor _Sel03_14_01;
        private SelColor _Sel04_0_01;

        /// <summary>
        /// Every reference member gets its own new instance, so none starts out null and no two
        /// fields or rows share an object. Fields are written directly, so construction raises no
        /// PropertyChanged; nothing can be subscribed yet anyway.
        /// </summary>
        public ProgramData()
        {
            // A new row starts unused and as an OUT row, since false means OUT for OUTorFLG.
            _Enable = false;
            _OUTorFLG = false;
            // The SelectedItem and ValueData_DirectOrHensu members are created empty here.
            // SelColorClear never touches them; it resets only the frame colours.
            _selItemOnItem1 = new SelectedItem();
            _selItemOnItem2 = new SelectedItem();
            _selItemOnSwitch1 = new SelectedItem();
            _selItemOnSwitch2 = new SelectedItem();
            _selItemOnConnect = new SelectedItem();
            _selItemOnSituation = new SelectedItem();
            _selItemOnTime = new SelectedItem();
            _selItemOffItem1 = new SelectedItem();
            _selItemOffItem2 = new SelectedItem();
            _selItemOffSwitch1 = new SelectedItem();
            _selItemOffSwitch2 = new SelectedItem();
            _selItemOffConnect = new SelectedItem();
            _selItemOnOffPattern = new SelectedItem();
            _dTime1 = new ValueData_DirectOrHensu();
            _dTime2 = new ValueData_DirectOrHensu();
            _dTime3 = new ValueData_DirectOrHensu();
            _nCountNum = new ValueData_DirectOrHensu();
            // The 66 SelColor fields created here must match the list in SelColorClear one for
            // one. A frame added here but not there keeps its last colour after a clear. A frame
            // added there but not here stays null until the first clear.
            _OUT_Enabled = new SelColor();
            _SelSetting = new SelColor();
            _SelByte = new SelColor();
            _Sel01_1_01 = new SelColor();
            _Sel01_2_01 = new SelColor();
            _Sel01_2_02 = new SelColor();
            _Sel01_2_03_Time = new SelColor();
            _Sel01_3_01 = new SelColor();
            _Sel01_3_02 = new SelColor();
            _Sel01_3_03_Counter = new SelColor();
            _Sel01_4_01 = new SelColor();
            _Sel01_4_02 = new SelColor();
            _Sel01_5_01 = new SelColor();
            _Sel01_5_02 = new SelColor();
            _Sel01_5_03_Serial = new SelColor();
            _Sel01_6_01 = new SelColor();
            _Sel01_6_02 = new SelColor();
            _Sel01_6_03_value = new SelColor();
            _Sel01_6_04 = new SelColor();
            _Sel01_7_01 = new SelColor();
            _Sel01_8_01 = new SelColor();
            _Sel01_9_01 = new SelColor();
            _Sel01_9_02 = new SelColor();
            _Sel01_9_03 = new SelColor();
            _Sel01_10_01 = new SelColor();
            _Sel01_11_01 = new SelColor();
            _Sel01_11_02 = new SelColor();
            _Sel01_11_03 = new SelColor();
            _Sel01_12_01 = new SelColor();
            _Sel01_12_02 = new SelColor();
            _Sel01_12_03 = new SelColor();
            _Sel02_1_01 = new SelColor();
            _Sel02_1_02 = new SelColor();
            _Sel02_1_03 = new SelColor();
            _Sel02_2_01 = new SelColor();
            _Sel02_2_02 = new SelColor();
            _Sel02_2_03 = new SelColor();
            _Sel02_3_01 = new SelColor();
            _Sel02_3_02 = new SelColor();
            _Sel02_3_03 = new SelColor();
            _Sel02_3_05 = new SelColor();
            _Sel03_1_01 = new SelColor();
            _Sel03_2_01 = new SelColor();
            _Sel03_2_02 = new SelColor();
            _Sel03_3_01 = new SelColor();
            _Sel03_4_01 = new SelColor();
            _Sel03_5_01 = new SelColor();
            _Sel03_6_01 = new SelColor();
            _Sel03_6_02 = new SelColor();
            _Sel03_7_01 = new SelColor();
            _Sel03_8_01 = new SelColor();
            _Sel03_8_02 = new SelColor();
            _Sel03_9_01 = new SelColor();
            _Sel03_9_02 = new SelColor();
            _Sel03_9_03 = new SelColor();
            _Sel03_10_01 = new SelColor();
            _Sel03_10_02 = new SelColor();
            _Sel03_10_03 = new SelColor();
            _Sel03_11_01 = new SelColor();
            _Sel03_11_02 = new SelColor();
            _Sel03_11_03 = new SelColor();
            _Sel03_12_01 = new SelColor();
            _Sel03_12_02 = new SelColor();
            _Sel03_13_01 = new SelColor();
            _Sel03_14_01 = new SelColor();
            _Sel04_0_01 = new SelColor();
        }

        /// <summary>
        /// すべての枠を既定の色・太さ（SelColor の既定値）に戻す。枠ごとに新しい SelColor を入れるので、
        /// 前の比較で共有していた SelColor を書き換えても他の欄には影響しない。
        /// </summary>
        public void SelColorClear()
        {
            // Assigning through the properties, not the fields, is what makes each frame raise
            // PropertyChanged and redraw. One call raises 66 notifications, one per frame. Enable,
            // OUTorFLG, the condition items and the values keep their contents.
            OUT_Enabled = new SelColor();
            SelSetting = new SelColor();
            SelByte = new SelColor();
            Sel01_1_01 = new SelColor();
            Sel01_2_01 = new SelColor();
            Sel01_2_02 = new SelColor();
            Sel01_2_03_Time = new SelColor();
            Sel01_3_01 = new SelColor();
            Sel01_3_02 = new SelColor();
            Sel01_3_03_Counter = new SelColor();
            Sel01_4_01 = new SelColor();
            Sel01_4_02 = new SelColor();
            Sel01_5_01 = new SelColor();
            Sel01_5_02 = new SelColor();
            Sel01_5_03_Serial = new SelColor();
            Sel01_6_01 = new SelColor();
            Sel01_6_02 = new SelColor();
            Sel01_6_03_value = new SelColor();
            Sel01_6_04 = new SelColor();
            Sel01_7_01 = new SelColor();
            Sel01_8_01 = new SelColor();
            Sel01_9_01 = new SelColor();
            Sel01_9_02 = new SelColor();
            Sel01_9_03 = new SelColor();
            Sel01_10_01 = new SelColor();
            Sel01_11_01 = new SelColor();
            Sel01_11_02 = new SelColor();
            Sel01_11_03 = new SelColor();
            Sel01_12_01 = new SelColor();
            Sel01_12_02 = new SelColor();
            Sel01_12_03 = new SelColor();
            Sel02_1_01 = new SelColor();
            Sel02_1_02 = new SelColor();
            Sel02_1_03 = new SelColor();
            Sel02_2_01 = new SelColor();
            Sel02_2_02 = new SelColor();
            Sel02_2_03 = new SelColor();
            Sel02_3_01 = new SelColor();
            Sel02_3_02 = new SelColor();
            Sel02_3_03 = new SelColor();
            Sel02_3_05 = new SelColor();
            Sel03_1_01 = new SelColor();
            Sel03_2_01 = new SelColor();
            Sel03_2_02 = new SelColor();
            Sel03_3_01 = new SelColor();
            Sel03_4_01 = new SelColor();
            Sel03_5_01 = new SelColor();
            Sel03_6_01 = new SelColor();
            Sel03_6_02 = new SelColor();
            Sel03_7_01 = new SelColor();
            Sel03_8_01 = new SelColor();
            Sel03_8_02 = new SelColor();
            Sel03_9_01 = new SelColor();
            Sel03_9_02 = new SelColor();
            Sel03_9_03 = new SelColor();
            Sel03_10_01 = new SelColor();
            Sel03_10_02 = new SelColor();
            Sel03_10_03 = new SelColor();
            Sel03_11_01 = new SelColor();
            Sel03_11_02 = new SelColor();
            Sel03_11_03 = new SelColor();
            Sel03_12_01 = new SelColor();
            Sel03_12_02 = new SelColor();
            Sel03_13_01 = new SelColor();
            Sel03_14_01 = new SelColor();
            // Each assignment is independent, so the order of these lines has no effect on the
            // result.
            Sel04_0_01 = new SelColor();
        }

        /// <summary>この行を使用する</summary>
        public bool Enable
        {
            get { return _Enable; }
            // There is no equality check. Assigning the current value, or the same object again,
            // still raises PropertyChanged, which is what the class comment relies on to force a
            // redraw.
            set { _Enable = value; RaisePropertyChanged("Enable"); }
        }
        /// <summary>false=OUT 行, true=FLAG 行（FLAG 行だけドラッグで並べ替えられる）</summary>
        public bool OUTorFLG
        {
            get { return _OUTorFLG; }
            set { _OUTorFLG = value; RaisePropertyChanged("OUTorFLG"); }
        }

        #region 条件項目
        /// <summary>ON条件１</summary>
        public SelectedItem selItemOnItem1
        {
            get { return _selItemOnItem1; }
            // A null is stored and announced as is; no default is put in its place. The converters
            // shown render a null SelectedItem as an empty string.
            set { _selItemOnItem1 = value; RaisePropertyChanged("selItemOnItem1"); }
        }
        /// <summary>ON条件２</summary>
        public SelectedItem selItemOnItem2
        {
            get { return _selItemOnItem2; }
            set { _selItemOnItem2 = value; RaisePropertyChanged("selItemOnItem2"); }
        }
        /// <summary>ON条件１の ON/OFF</summary>
        public SelectedItem selItemOnSwitch1
        {
            get { return _selItemOnSwitch1; }
            set { _selItemOnSwitch1 = value; RaisePropertyChanged("selItemOnSwitch1"); }
        }
        /// <summary>ON条件２の ON/OFF</summary>
        public SelectedItem selItemOnSwitch2
        {
            get { return _selItemOnSwitch2; }
            set { _selItemOnSwitch2 = value; RaisePropertyChanged("selItemOnSwitch2"); }
        }
        /// <summary>ON条件の結合記号</summary>
        public SelectedItem selItemOnConnect
        {
            get { return _selItemOnConnect; }
            set { _selItemOnConnect = value; RaisePropertyChanged("selItemOnConnect"); }
        }
        /// <summary>状態移行の演算子</summary>
        public SelectedItem selItemOnSituation
        {
            get { return _selItemOnSituation; }
            set { _selItemOnSituation = value; RaisePropertyChanged("selItemOnSituation"); }
        }
        /// <summary>時間条件の演算子</summary>
        public SelectedItem selItemOnTime
        {
            get { return _selItemOnTime; }
            set { _selItemOnTime = value; RaisePropertyChanged("selItemOnTime"); }
        }
        /// <summary>OFF条件１</summary>
        public SelectedItem selItemOffItem1
        {
            get { return _selItemOffItem1; }
            set { _selItemOffItem1 = value; RaisePropertyChanged("selItemOffItem1"); }
        }
        /// <summary>OFF条件２</summary>
        public SelectedItem selItemOffItem2
        {
            get { return _selItemOffItem2; }
            set { _selItemOffItem2 = value; RaisePropertyChanged("selItemOffItem2"); }
        }
        /// <summary>OFF条件１の ON/OFF</summary>
        public SelectedItem selItemOffSwitch1
        {
            get { return _selItemOffSwitch1; }
            set { _selItemOffSwitch1 = value; RaisePropertyChanged("selItemOffSwitch1"); }
        }
        /// <summary>OFF条件２の ON/OFF</summary>
        public SelectedItem selItemOffSwitch2
        {
            get { return _selItemOffSwitch2; }
            set { _selItemOffSwitch2 = value; RaisePropertyChanged("selItemOffSwitch2"); }
        }
        /// <summary>OFF条件の結合記号</summary>
        public SelectedItem selItemOffConnect
        {
            get { return _selItemOffConnect; }
            set { _selItemOffConnect = value; RaisePropertyChanged("selItemOffConnect"); }
        }
        /// <summary>ON/OFF パターン</summary>
        public SelectedItem selItemOnOffPattern
        {
            get { return _selItemOnOffPattern; }
            set { _selItemOnOffPattern = value; RaisePropertyChanged("selItemOnOffPattern"); }
        }
        #endregion

        #region 値
        /// <summary>時間１（ON側）</summary>
        public ValueData_DirectOrHensu dTime1
        {
            get { return _dTime1; }
            // Replace a value with a new instance rather than assigning one instance to two
            // properties or two rows. Changing the members of a shared instance changes every
            // place that holds it.
            set { _dTime1 = value; RaisePropertyChanged("dTime1"); }
        }
        /// <summary>時間２（OFF条件１）</summary>
        public ValueData_DirectOrHensu dTime2
        {
            get { return _dTime2; }
            set { _dTime2 = value; RaisePropertyChanged("dTime2"); }
        }
        /// <summary>時間３（OFF条件２）</summary>
        public ValueData_DirectOrHensu dTime3
        {
            get { return _dTime3; }
            set { _dTime3 = value; RaisePropertyChanged("dTime3"); }
        }
        /// <summary>回数</summary>
        public ValueData_DirectOrHensu nCountNum
        {
            get { return _nCountNum; }
            set { _nCountNum = value; RaisePropertyChanged("nCountNum"); }
        }
        #endregion

        #region 枠の色
        /// <summary>「使用」チェックの枠</summary>
        public SelColor OUT_Enabled
        {
            get { return _OUT_Enabled; }
            // Frames are replaced rather than edited in place. Assigning a new SelColor here
            // always raises PropertyChanged. Editing the members of the current one notifies only
            // if SelColor itself does.
            set { _OUT_Enabled = value; RaisePropertyChanged("OUT_Enabled"); }
        }
        /// <summary>ログ設定の枠</summary>
        public SelColor SelSetting
        {
            get { return _SelSetting; }
            set { _SelSetting = value; RaisePropertyChanged("SelSetting"); }
        }
        /// <summary>ログのバイト数設定の枠</summary>
        public SelColor SelByte
        {
            get { return _SelByte; }
            set { _SelByte = value; RaisePropertyChanged("SelByte"); }
        }
        /// <summary>
        /// Each frame needs a field, a property, a line in the constructor and a line in
        /// SelColorClear. Adding or removing a frame means changing all four together.
        /// </summary>
        public SelColor Sel01_1_01
        {
            get { return _Sel01_1_01; }
            // The string passed to RaisePropertyChanged must equal the property name exactly.
            // Bindings match on that name and the compiler does not check it, so a rename that
            // misses the string leaves the frame stale.
            set { _Sel01_1_01 = value; RaisePropertyChanged("Sel01_1_01"); }
        }
        public SelColor Sel01_2_01
        {
            get { return _Sel01_2_01; }
            set { _Sel01_2_01 = value; RaisePropertyChanged("Sel01_2_01"); }
        }
        public SelColor Sel01_2_02
        {
            get { return _Sel01_2_02; }
            set { _Sel01_2_02 = value; RaisePropertyChanged("Sel01_2_02"); }
        }
        public SelColor Sel01_2_03_Time
        {
            get { return _Sel01_2_03_Time; }
            set { _Sel01_2_03_Time = value; RaisePropertyChanged("Sel01_2_03_Time"); }
        }
        public SelColor Sel01_3_01
        {
            get { return _Sel01_3_01; }
            set { _Sel01_3_01 = value; RaisePropertyChanged("Sel01_3_01"); }
        }
        public SelColor Sel01_3_02
        {
            get { return _Sel01_3_02; }
            set { _Sel01_3_02 = value; RaisePropertyChanged("Sel01_3_02"); }
        }
        public SelColor Sel01_3_03_Counter
        {
            get { return _Sel01_3_03_Counter; }
            set { _Sel01_3_03_Counter = value; RaisePropertyChanged("Sel01_3_03_Counter"); }
        }
        public SelColor Sel01_4_01
        {
            get { return _Sel01_4_01; }
            set { _Sel01_4_01 = value; RaisePropertyChanged("Sel01_4_01"); }
        }
        public SelColor Sel01_4_02
        {
            get { return _Sel01_4_02; }
            set { _Sel01_4_02 = value; RaisePropertyChanged("Sel01_4_02"); }
        }
        public SelColor Sel01_5_01
        {
            get { return _Sel01_5_01; }
            set { _Sel01_5_01 = value; RaisePropertyChanged("Sel01_5_01"); }
        }
        public SelColor Sel01_5_02
        {
            get { return _Sel01_5_02; }
            set { _Sel01_5_02 = value; RaisePropertyChanged("Sel01_5_02"); }
        }
        public SelColor Sel01_5_03_Serial
        {
            get { return _Sel01_5_03_Serial; }
            set { _Sel01_5_03_Serial = value; RaisePropertyChanged("Sel01_5_03_Serial"); }
        }
        public SelColor Sel01_6_01
        {
            get { return _Sel01_6_01; }
            set { _Sel01_6_01 = value; RaisePropertyChanged("Sel01_6_01"); }
        }
        public SelColor Sel01_6_02
        {
            get { return _Sel01_6_02; }
            set { _Sel01_6_02 = value; RaisePropertyChanged("Sel01_6_02"); }
        }
        public SelColor Sel01_6_03_value
        {
            get { return _Sel01_6_03_value; }
            set { _Sel01_6_03_value = value; RaisePropertyChanged("Sel01_6_03_value"); }
        }
        public SelColor Sel01_6_04
        {
            get { return _Sel01_6_04; }
            set { _Sel01_6_04 = value; RaisePropertyChanged("Sel01_6_04"); }
        }
        public SelColor Sel01_7_01
        {
            get { return _Sel01_7_01; }
            set { _Sel01_7_01 = value; RaisePropertyChanged("Sel01_7_01"); }
        }
        public SelColor Sel01_8_01
        {
            get { return _Sel01_8_01; }
            set { _Sel01_8_01 = value; RaisePropertyChanged("Sel01_8_01"); }
        }
        public SelColor Sel01_9_01
        {
            get { return _Sel01_9_01; }
            set { _Sel01_9_01 = value; RaisePropertyChanged("Sel01_9_01"); }
        }
        public SelColor Sel01_9_02
        {
            get { return _Sel01_9_02; }
            set { _Sel01_9_02 = value; RaisePropertyChanged("Sel01_9_02"); }
        }
        public SelColor Sel01_9_03
        {
            get { return _Sel01_9_03; }
            set { _Sel01_9_03 = value; RaisePropertyChanged("Sel01_9_03"); }
        }
        public SelColor Sel01_10_01
        {
            get { return _Sel01_10_01; }
            set { _Sel01_10_01 = value; RaisePropertyChanged("Sel01_10_01"); }
        }
        public SelColor Sel01_11_01
        {
            get { return _Sel01_11_01; }
            set { _Sel01_11_01 = value; RaisePropertyChanged("Sel01_11_01"); }
        }
        public SelColor Sel01_11_02
        {
            get { return _Sel01_11_02; }
            set { _Sel01_11_02 = value; RaisePropertyChanged("Sel01_11_02"); }
        }
        public SelColor Sel01_11_03
        {
            get { return _Sel01_11_03; }
            set { _Sel01_11_03 = value; RaisePropertyChanged("Sel01_11_03"); }
        }
        public SelColor Sel01_12_01
        {
            get { return _Sel01_12_01; }
            set { _Sel01_12_01 = value; RaisePropertyChanged("Sel01_12_01"); }
        }
        public SelColor Sel01_12_02
        {
            get { return _Sel01_12_02; }
            set { _Sel01_12_02 = value; RaisePropertyChanged("Sel01_12_02"); }
        }
        public SelColor Sel01_12_03
        {
            get { return _Sel01_12_03; }
            set { _Sel01_12_03 = value; RaisePropertyChanged("Sel01_12_03"); }
        }
        public SelColor Sel02_1_01
        {
            get { return _Sel02_1_01; }
            set { _Sel02_1_01 = value; RaisePropertyChanged("Sel02_1_01"); }
        }
        public SelColor Sel02_1_02
        {
            get { return _Sel02_1_02; }
            set { _Sel02_1_02 = value; RaisePropertyChanged("Sel02_1_02"); }
        }
        public SelColor Sel02_1_03
        {
            get { return _Sel02_1_03; }
            set { _Sel02_1_03 = value; RaisePropertyChanged("Sel02_1_03"); }
        }
        public SelColor Sel02_2_01
        {
            get { return _Sel02_2_01; }
            set { _Sel02_2_01 = value; RaisePropertyChanged("Sel02_2_01"); }
        }
        public SelColor Sel02_2_02
        {
            get { return _Sel02_2_02; }
            set { _Sel02_2_02 = value; RaisePropertyChanged("Sel02_2_02"); }
        }
        public SelColor Sel02_2_03
        {
            get { return _Sel02_2_03; }
            set { _Sel02_2_03 = value; RaisePropertyChanged("Sel02_2_03"); }
        }
        public SelColor Sel02_3_01
        {
            get { return _Sel02_3_01; }
            set { _Sel02_3_01 = value; RaisePropertyChanged("Sel02_3_01"); }
        }
        public SelColor Sel02_3_02
        {
            get { return _Sel02_3_02; }
            set { _Sel02_3_02 = value; RaisePropertyChanged("Sel02_3_02"); }
        }
        public SelColor Sel02_3_03
        {
            get { return _Sel02_3_03; }
            set { _Sel02_3_03 = value; RaisePropertyChanged("Sel02_3_03"); }
        }
        public SelColor Sel02_3_05
        {
            get { return _Sel02_3_05; }
            set { _Sel02_3_05 = value; RaisePropertyChanged("Sel02_3_05"); }
        }
        public SelColor Sel03_1_01
        {
            get { return _Sel03_1_01; }
            set { _Sel03_1_01 = value; RaisePropertyChanged("Sel03_1_01"); }
        }
        public SelColor Sel03_2_01
        {
            get { return _Sel03_2_01; }
            set { _Sel03_2_01 = value; RaisePropertyChanged("Sel03_2_01"); }
        }
        public SelColor Sel03_2_02
        {
            get { return _Sel03_2_02; }
            set { _Sel03_2_02 = value; RaisePropertyChanged("Sel03_2_02"); }
        }
        public SelColor Sel03_3_01
        {
            get { return _Sel03_3_01; }
            set { _Sel03_3_01 = value; RaisePropertyChanged("Sel03_3_01"); }
        }
        public SelColor Sel03_4_01
        {
            get { return _Sel03_4_01; }
            set { _Sel03_4_01 = value; RaisePropertyChanged("Sel03_4_01"); }
        }
        public SelColor Sel03_5_01
        {
            get { return _Sel03_5_01; }
            set { _Sel03_5_01 = value; RaisePropertyChanged("Sel03_5_01"); }
        }
        public SelColor Sel03_6_01
        {
            get { return _Sel03_6_01; }
            set { _Sel03_6_01 = value; RaisePropertyChanged("Sel03_6_01"); }
        }
        public SelColor Sel03_6_02
        {
            get { return _Sel03_6_02; }
            set { _Sel03_6_02 = value; RaisePropertyChanged("Sel03_6_02"); }
        }
        public SelColor Sel03_7_01
        {
            get { return _Sel03_7_01; }
            set { _Sel03_7_01 = value; RaisePropertyChanged("Sel03_7_01"); }
        }
        public SelColor Sel03_8_01
        {
            get { return _Sel03_8_01; }
            set { _Sel03_8_01 = value; RaisePropertyChanged("Sel03_8_01"); }
        }
        public SelColor Sel03_8_02
        {
            get { return _Sel03_8_02; }
            set { _Sel03_8_02 = value; RaisePropertyChanged("Sel03_8_02"); }
        }
        public SelColor Sel03_9_01
        {
            get { return _Sel03_9_01; }
            set { _Sel03_9_01 = value; RaisePropertyChanged("Sel03_9_01"); }
        }
        public SelColor Sel03_9_02
        {
            get { return _Sel03_9_02; }
            set { _Sel03_9_02 = value; RaisePropertyChanged("Sel03_9_02"); }
        }
        public SelColor Sel03_9_03
        {
            get { return _Sel03_9_03; }
            set { _Sel03_9_03 = value; RaisePropertyChanged("Sel03_9_03"); }
        }
        public SelColor Sel03_10_01
        {
            get { return _Sel03_10_01; }
            set { _Sel03_10_01 = value; RaisePropertyChanged("Sel03_10_01"); }
        }
        public SelColor Sel03_10_02
        {
            get { return _Sel03_10_02; }
            set { _Sel03_10_02 = value; RaisePropertyChanged("Sel03_10_02"); }
        }
        public SelColor Sel03_10_03
        {
            get { return _Sel03_10_03; }
            set { _Sel03_10_03 = value; RaisePropertyChanged("Sel03_10_03"); }
        }
        public SelColor Sel03_11_01
        {
            get { return _Sel03_11_01; }
            set { _Sel03_11_01 = value; RaisePropertyChanged("Sel03_11_01"); }
        }
        public SelColor Sel03_11_02
        {
            get { return _Sel03_11_02; }
            set { _Sel03_11_02 = value; RaisePropertyChanged("Sel03_11_02"); }
        }
        public SelColor Sel03_11_03
        {
            get { return _Sel03_11_03; }
            set { _Sel03_11_03 = value; RaisePropertyChanged("Sel03_11_03"); }
        }
        public SelColor Sel03_12_01
        {
            get { return _Sel03_12_01; }
            set { _Sel03_12_01 = value; RaisePropertyChanged("Sel03_12_01"); }
        }
        public SelColor Sel03_12_02
        {
            get { return _Sel03_12_02; }
            set { _Sel03_12_02 = value; RaisePropertyChanged("Sel03_12_02"); }
        }
        public SelColor Sel03_13_01
        {
            get { return _Sel03_13_01; }
            set { _Sel03_13_01 = value; RaisePropertyChanged("Sel03_13_01"); }
        }
        public SelColor Sel03_14_01
        {
            get { return _Sel03_14_01; }
            set { _Sel03_14_01 = value; RaisePropertyChanged("Sel03_14_01"); }
        }
        public SelColor Sel04_0_01
        {
            get { return _Sel04_0_01; }
            set { _Sel04_0_01 = value; RaisePropertyChanged("Sel04_0_01"); }
        }
        #endregion

        /// <summary>
        /// The attribute targets the event's backing field, so subscribed handlers such as bound
        /// controls are left out when a row is serialized. After deserialization PropertyChanged is
        /// null until something subscribes again. Every other field is serialized, so SelectedItem,
        /// ValueData_DirectOrHensu and SelColor must be serializable, or serializing a row throws.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is protected, so derived rows can notify too. A misspelt name still raises the
        /// event, but no binding reacts to it.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copy to a local first. Otherwise a handler removed on another thread between the
            // null test and the call could turn the call into a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Handlers run synchronously, in subscription order. An exception from one stops
                // the rest and reaches the caller of the setter.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
