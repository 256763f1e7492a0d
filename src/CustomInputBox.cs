/*
 * Renders one program row of the editor as a templated WPF control and turns clicks on its labels
 * into edits of a shared program record held in MainWindow.m_CommonData. DataSet must run before
 * the template is applied, because OnApplyTemplate builds every binding path from _strProgramType
 * and _nIndex, for example "programOutData[3].Enable", and those paths resolve against the
 * control's DataContext. Each label handler looks up the same record by type and index, shows a
 * modal picker, stores the chosen item, lets OtherChange adjust dependent items and reset border
 * state, then calls MainWindow.undo_redo_setting. The picture handlers instead open function
 * editors over the Common.g_Func_* tables, steering them through the shared
 * Common.g_Func_SelectItem pair, and put that pair back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using WelvaVia.UserControls;

namespace WelvaVia {
    /// <summary>
    /// プログラム画面中央で表示するボックスの定義
    /// </summary>
    public class CustomInputBox : Control {
        #region 定義

        // ボーダー色（標準）
        public static SolidColorBrush _borderColorGenerally = Brushes.Gray;

        // ボーダー色（アイテム選択中）
        public static SolidColorBrush _borderColorDuringSelectItem = Brushes.DodgerBlue;

        // プログラム表示ボックス用のインデックス
        private int _nIndex;

        // 種別の判定用　" programOutData " or " programFlgData "
        private string _strProgramType = "";

        // 元となるデータ種別
        public string strProgramType { get { return _strProgramType; } }

        // プログラム表示ボックス用のインデックスのプロパティ
        public int nIndex { get { return _nIndex; } }

        // ユーザーインプットタイプ
        public enum UserInputBoxType : int {
            /// <summary>
            /// Out selects the signalOUT names and the programOutData table. Flag selects
            /// signalFLAG and programFlgData. DataSet turns this value into the table name, and the
            /// switch in OnApplyTemplate uses it to pick the signal list for the row header.
            /// </summary>
            Out = 0,
            Flag = 1,
        }

        /// <summary>
        /// Defaults to Out. If DataSet is never called, the header still binds to signalOUT, but
        /// _strProgramType stays empty, so every other path starts with the bare indexer, such as
        /// "[0].Enable".
        /// </summary>
        private UserInputBoxType _userInputBoxType = UserInputBoxType.Out;     // 初期値
        /// <summary>
        /// The setter only stores the value and leaves _strProgramType unchanged. Change the type
        /// through DataSet so that the two stay in step before the template is applied.
        /// </summary>
        public UserInputBoxType userInputBoxType { get { return _userInputBoxType; } set { _userInputBoxType = value; } }

        #endregion

        #region テンプレート


        /// <summary>
        /// Points DefaultStyleKey at this type so WPF looks up the control's template in the style
        /// keyed by CustomInputBox. Every GetTemplateChild call below depends on the named parts
        /// that this template supplies.
        /// </summary>
        static CustomInputBox() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomInputBox), new FrameworkPropertyMetadata(typeof(CustomInputBox)));
        }
        /// <summary>
        /// Parses an HTML colour string with System.Drawing.ColorTranslator and copies alpha, red,
        /// green and blue into a new WPF brush. For "#E1E1E1" that gives alpha 255 and 0xE1 in each
        /// colour channel. A string that FromHtml cannot parse throws from that call.
        /// </summary>
        public static SolidColorBrush ColorChange_Html(string ColorCode) {
            System.Drawing.Color DefinitionImageColor = System.Drawing.ColorTranslator.FromHtml(ColorCode);
            SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(DefinitionImageColor.A,
                        DefinitionImageColor.R, DefinitionImageColor.G, DefinitionImageColor.B));
            return brush;
        }

        /// <summary>
        /// Runs each time the template is applied, and does four things in order: it shades odd
        /// rows, attaches click handlers to the named label parts, hooks the four tooltips, and
        /// binds every part to the record selected by _strProgramType and _nIndex. Label lookups
        /// tolerate a part the template does not contain, but the InputBackground grid and the four
        /// tooltips are required.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            // The template must provide a Grid named InputBackground, because its Background is
            // written below with no null check.
            Grid InputBackground = GetTemplateChild("InputBackground") as Grid;

            SolidColorBrush brushes = ColorChange_Html("#E1E1E1");
            // Alternates row shading by index. _nIndex 3 gives 3 % 2 = 1 and the grey brush, while
            // _nIndex 4 gives 0 and a transparent background. The index is read here, so DataSet
            // has to have run already.
            if (_nIndex % 2 > 0) {
                InputBackground.Background = brushes;
            } else {
                InputBackground.Background = InputBackground.Background = Brushes.Transparent;
            }


            // Clicking the use checkbox only calls undo_redo_setting. The checked state reaches
            // the record through the IsChecked binding set further down, and
            // ToggleButton.IsChecked binds two-way by default.
            CtrlOutCheckbox CheckOut = (GetTemplateChild("CheckOut") as CtrlOutCheckbox);
            if (CheckOut != null) {
                // チェックボックス
                CheckOut.Click += CheckOut_Click;
            }
            // Many first-item name labels share Sel01_1_01_MouseDown. Whichever of them is
            // clicked, the same picker opens and writes into selItemOnItem1 of this row.
            CtrlSelectLabel Sel01_1_01 = (GetTemplateChild("Sel01_1_01") as CtrlSelectLabel);
            if (Sel01_1_01 != null) {
                // 類種名称１
                Sel01_1_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_2_01 = (this.GetTemplateChild("Sel01_2_01") as CtrlSelectLabel);
            if (Sel01_2_01 != null) {
                // タイマ名称１
                Sel01_2_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_3_01 = (this.GetTemplateChild("Sel01_3_01") as CtrlSelectLabel);
            if (Sel01_3_01 != null) {
                // カウンタ名称１
                Sel01_3_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_4_01 = (this.GetTemplateChild("Sel01_4_01") as CtrlSelectLabel);
            if (Sel01_4_01 != null) {
                // タイムスタンプ名称１
                Sel01_4_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_5_01 = (this.GetTemplateChild("Sel01_5_01") as CtrlSelectLabel);
            if (Sel01_5_01 != null) {
                // シリアル名称１
                Sel01_5_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_6_01 = (this.GetTemplateChild("Sel01_6_01") as CtrlSelectLabel);
            if (Sel01_6_01 != null) {
                // シリアル名称１
                Sel01_6_01.MouseDown += Sel01_1_01_MouseDown;
            }
            CtrlSelectLabel Sel01_11_01 = (this.GetTemplateChild("Sel01_11_01") as CtrlSelectLabel);
            if (Sel01_11_01 != null) {
                // シリアル名称１
                Sel01_11_01.MouseDown += Sel01_1_01_MouseDown;
            }
            // The value label of the Sel01_6 group has its own handler. That handler edits
            // selItemOnItem1 through the barcode value picker and then resets four value borders.
            CtrlSelectLabel Sel01_6_03_value = (this.GetTemplateChild("Sel01_6_03_value") as CtrlSelectLabel);
            if (Sel01_6_03_value != null) {
                // 値
                Sel01_6_03_value.MouseDown += Sel01_6_03_Value_MouseDown;
            }
            CtrlSelectLabel Sel01_9_01 = (this.GetTemplateChild("Sel01_9_01") as CtrlSelectLabel);
            if (Sel01_9_01 != null) {
                // ボタン
                Sel01_9_01.MouseDown += Sel01_1_01_MouseDown;
            }
            // The image labels beside the first-item names open the function editor for the signal
            // that the first item refers to, through PicImage_MouseDown.
            CtrlSelectLabel Sel01_2_02 = (this.GetTemplateChild("Sel01_2_02") as CtrlSelectLabel);
            if (Sel01_2_02 != null) {
                // [タイマ名称]の左に表示されている　画像
                Sel01_2_02.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_3_02 = (this.GetTemplateChild("Sel01_3_02") as CtrlSelectLabel);
            if (Sel01_3_02 != null) {
                // [カウンタ名称]の左に表示されている　画像
                Sel01_3_02.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_5_02 = (this.GetTemplateChild("Sel01_5_02") as CtrlSelectLabel);
            if (Sel01_5_02 != null) {
                // [シリアル名称]の左に表示されている　画像
                Sel01_5_02.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_6_02 = (this.GetTemplateChild("Sel01_6_02") as CtrlSelectLabel);
            if (Sel01_6_02 != null) {
                // [バーコード名称]の左に表示されている　画像
                Sel01_6_02.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_4_02 = (this.GetTemplateChild("Sel01_4_02") as CtrlSelectLabel);
            if (Sel01_4_02 != null) {
                // [目標時刻]の左に表示されている　画像
                Sel01_4_02.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_9_03 = (this.GetTemplateChild("Sel01_9_03") as CtrlSelectLabel);
            if (Sel01_9_03 != null) {
                // [インターロック名称]の左に表示されている　画像
                Sel01_9_03.MouseDown += PicImage_MouseDown;
            }
            CtrlSelectLabel Sel01_11_03 = (this.GetTemplateChild("Sel01_11_03") as CtrlSelectLabel);
            if (Sel01_11_03 != null) {
                // [一致信号名称]の左に表示されている　画像
                Sel01_11_03.MouseDown += PicImage_MouseDown;
            }
            // The Sel01_10 name label reuses the first-item picker, like the other first-item name
            // labels above it.
            CtrlSelectLabel Sel01_10_01 = (this.GetTemplateChild("Sel01_10_01") as CtrlSelectLabel);
            if (Sel01_10_01 != null) {
                // ゲートタイマ
                Sel01_10_01.MouseDown += Sel01_1_01_MouseDown;
            }
            // The time, counter and serial value labels all open the value picker in
            // Sel01_2_03_Value_MouseDown. That picker can retype a serial pick to 15 based on the
            // serial table.
            CtrlSelectLabel Sel01_2_03_Time = (this.GetTemplateChild("Sel01_2_03_Time") as CtrlSelectLabel);
            if (Sel01_2_03_Time != null) {
                // 時間
                Sel01_2_03_Time.MouseDown += Sel01_2_03_Value_MouseDown;
            }
            CtrlSelectLabel Sel01_3_03_Counter = (this.GetTemplateChild("Sel01_3_03_Counter") as CtrlSelectLabel);
            if (Sel01_3_03_Counter != null) {
                // カウンタ値
                Sel01_3_03_Counter.MouseDown += Sel01_2_03_Value_MouseDown;
            }
            CtrlSelectLabel Sel01_5_03_Serial = (this.GetTemplateChild("Sel01_5_03_Serial") as CtrlSelectLabel);
            if (Sel01_5_03_Serial != null) {
                // バーコード(SER)
                Sel01_5_03_Serial.MouseDown += Sel01_2_03_Value_MouseDown;
            }
            // The connect label on the on side edits selItemOnConnect.
            CtrlSelectLabel Sel01_7_01 = (this.GetTemplateChild("Sel01_7_01") as CtrlSelectLabel);
            if (Sel01_7_01 != null) {
                // 繋 OR り
                Sel01_7_01.MouseDown += Sel01_7_01_MouseDown;
            }
            // The second-item name labels, Sel01_8_01 and Sel01_12_01, share the picker that
            // writes into selItemOnItem2.
            CtrlSelectLabel Sel01_8_01 = (this.GetTemplateChild("Sel01_8_01") as CtrlSelectLabel);
            if (Sel01_8_01 != null) {
                // 類種名称2
                Sel01_8_01.MouseDown += Sel01_8_01_MouseDown;
            }
            CtrlSelectLabel Sel01_12_01 = (this.GetTemplateChild("Sel01_12_01") as CtrlSelectLabel);
            if (Sel01_12_01 != null) {
                // 一致信号
                Sel01_12_01.MouseDown += Sel01_8_01_MouseDown;
            }
            // This image opens editors keyed on selItemOnItem2 rather than the first item, through
            // PicImage_MouseDown_on2.
            CtrlSelectLabel Sel01_12_03 = (this.GetTemplateChild("Sel01_12_03") as CtrlSelectLabel);
            if (Sel01_12_03 != null) {
                // [一致信号名称]の左に表示されている　画像
                Sel01_12_03.MouseDown += PicImage_MouseDown_on2;
            }

            // The condition labels of all three time-condition rows (Sel02_1_01, Sel02_2_01 and
            // Sel02_3_01) edit selItemOnSituation through this one handler.
            CtrlSelectLabel Sel02_1_01 = (this.GetTemplateChild("Sel02_1_01") as CtrlSelectLabel);
            if (Sel02_1_01 != null) {
                // 条件
                Sel02_1_01.MouseDown += Sel02_1_01_MouseDown;
            }
            // Each row's timer label has its own handler, but all of them write selItemOnTime.
            CtrlSelectLabel Sel02_1_02 = (this.GetTemplateChild("Sel02_1_02") as CtrlSelectLabel);
            if (Sel02_1_02 != null) {
                // タイマ
                Sel02_1_02.MouseDown += Sel02_1_02_MouseDown;
            }
            // The time labels of all three condition rows open the calculator on dTime1, so the
            // three rows share one time value.
            CtrlSelectLabel Sel02_1_03 = (this.GetTemplateChild("Sel02_1_03") as CtrlSelectLabel);
            if (Sel02_1_03 != null) {
                // 時間
                Sel02_1_03.MouseDown += Sel02_1_03_MouseDown;
            }
            // Sel01_6_04, Sel01_1_02, Sel01_9_02 and Sel01_11_02 use Sel01_6_04_MouseDown, which
            // writes the pick into selItemOnItem1. Sel01_8_02 and Sel01_12_02 use
            // Sel01_12_04_MouseDown, which writes into selItemOnItem2.
            CtrlSelectLabel Sel01_6_04 = (this.GetTemplateChild("Sel01_6_04") as CtrlSelectLabel);
            if (Sel01_6_04 != null) {
                // 一致条件
                Sel01_6_04.MouseDown += Sel01_6_04_MouseDown;
            }
            CtrlSelectLabel Sel01_1_02 = (this.GetTemplateChild("Sel01_1_02") as CtrlSelectLabel);
            if (Sel01_1_02 != null) {
                // 一致条件
                Sel01_1_02.MouseDown += Sel01_6_04_MouseDown;
            }
            CtrlSelectLabel Sel01_8_02 = (this.GetTemplateChild("Sel01_8_02") as CtrlSelectLabel);
            if (Sel01_8_02 != null) {
                // 一致条件
                Sel01_8_02.MouseDown += Sel01_12_04_MouseDown;
            }
            CtrlSelectLabel Sel01_9_02 = (this.GetTemplateChild("Sel01_9_02") as CtrlSelectLabel);
            if (Sel01_9_02 != null) {
                // 一致条件
                Sel01_9_02.MouseDown += Sel01_6_04_MouseDown;
            }
            CtrlSelectLabel Sel01_11_02 = (this.GetTemplateChild("Sel01_11_02") as CtrlSelectLabel);
            if (Sel01_11_02 != null) {
                // 一致条件
                Sel01_11_02.MouseDown += Sel01_6_04_MouseDown;
            }
            CtrlSelectLabel Sel01_12_02 = (GetTemplateChild("Sel01_12_02") as CtrlSelectLabel);
            if (Sel01_12_02 != null) {
                // 一致条件
                Sel01_12_02.MouseDown += Sel01_12_04_MouseDown;
            }
            // Sel02_2_02 stores selItemOnTime even when the picker returns nothing. Its handler
            // calls OtherChange before storing the value.
            CtrlSelectLabel Sel02_2_02 = (this.GetTemplateChild("Sel02_2_02") as CtrlSelectLabel);
            if (Sel02_2_02 != null) {
                // タイマ
                Sel02_2_02.MouseDown += Sel02_2_02_MouseDown;
            }
            CtrlSelectLabel Sel02_2_03 = (this.GetTemplateChild("Sel02_2_03") as CtrlSelectLabel);
            if (Sel02_2_03 != null) {
                //　時間
                Sel02_2_03.MouseDown += Sel02_1_03_MouseDown;
            }
            CtrlSelectLabel Sel02_2_01 = (this.GetTemplateChild("Sel02_2_01") as CtrlSelectLabel);
            if (Sel02_2_01 != null) {
                // 条件
                Sel02_2_01.MouseDown += Sel02_1_01_MouseDown;
            }
            // The counter label edits nCountNum through the calculator.
            CtrlSelectLabel Sel02_3_05 = (this.GetTemplateChild("Sel02_3_05") as CtrlSelectLabel);
            if (Sel02_3_05 != null) {
                // カウンタ
                Sel02_3_05.MouseDown += Sel02_3_05_MouseDown;
            }
            CtrlSelectLabel Sel02_3_01 = (this.GetTemplateChild("Sel02_3_01") as CtrlSelectLabel);
            if (Sel02_3_01 != null) {
                // 条件
                Sel02_3_01.MouseDown += Sel02_1_01_MouseDown;
            }
            // Sel02_3_02 stores selItemOnTime after ShowDialog, whatever the picker returned.
            CtrlSelectLabel Sel02_3_02 = (this.GetTemplateChild("Sel02_3_02") as CtrlSelectLabel);
            if (Sel02_3_02 != null) {
                //　タイマ
                Sel02_3_02.MouseDown += Sel02_3_02_MouseDown;
            }
            CtrlSelectLabel Sel02_3_03 = (this.GetTemplateChild("Sel02_3_03") as CtrlSelectLabel);
            if (Sel02_3_03 != null) {
                // 時間
                Sel02_3_03.MouseDown += Sel02_1_03_MouseDown;
            }

            // The off-side first-item labels share Sel03_1_01_MouseDown. It writes into
            // selItemOffItem1 and always runs OtherChange for OffSelItem1.
            CtrlSelectLabel Sel03_1_01 = (this.GetTemplateChild("Sel03_1_01") as CtrlSelectLabel);
            if (Sel03_1_01 != null) {
                // 類種名称１
                Sel03_1_01.MouseDown += Sel03_1_01_MouseDown;
            }
            CtrlSelectLabel Sel03_2_01 = (this.GetTemplateChild("Sel03_2_01") as CtrlSelectLabel);
            if (Sel03_2_01 != null) {
                // タイマ名称１
                Sel03_2_01.MouseDown += Sel03_1_01_MouseDown;
            }
            // The off-side timer label edits dTime2, the time paired with the first off item.
            CtrlSelectLabel Sel03_2_02 = (this.GetTemplateChild("Sel03_2_02") as CtrlSelectLabel);
            if (Sel03_2_02 != null) {
                // タイマ
                Sel03_2_02.MouseDown += Sel03_2_02_MouseDown;
            }
            CtrlSelectLabel Sel03_3_01 = (this.GetTemplateChild("Sel03_3_01") as CtrlSelectLabel);
            if (Sel03_3_01 != null) {
                // 条件名称１
                Sel03_3_01.MouseDown += Sel03_1_01_MouseDown;
            }
            // These off-side images open editors for selItemOffItem1 through
            // PicImage_MouseDown_off1. Only types 6 and 14 open anything there.
            CtrlSelectLabel Sel03_8_02 = (this.GetTemplateChild("Sel03_8_02") as CtrlSelectLabel);
            if (Sel03_8_02 != null) {
                // [目標時刻]の左に表示されている　画像
                Sel03_8_02.MouseDown += PicImage_MouseDown_off1;
            }
            CtrlSelectLabel Sel03_9_03 = (this.GetTemplateChild("Sel03_9_03") as CtrlSelectLabel);
            if (Sel03_9_03 != null) {
                // [インタ名称]の左に表示されている　画像
                Sel03_9_03.MouseDown += PicImage_MouseDown_off1;
            }
            // Sel03_9_02 and Sel03_10_02 use separate handlers. Both write the match pick into
            // selItemOffItem1.
            CtrlSelectLabel Sel03_9_02 = (this.GetTemplateChild("Sel03_9_02") as CtrlSelectLabel);
            if (Sel03_9_02 != null) {
                // 一致条件名称１
                Sel03_9_02.MouseDown += Sel03_9_02_MouseDown;
            }
            CtrlSelectLabel Sel03_10_03 = (this.GetTemplateChild("Sel03_10_03") as CtrlSelectLabel);
            if (Sel03_10_03 != null) {
                // [一致信号名称]の左に表示されている　画像
                Sel03_10_03.MouseDown += PicImage_MouseDown_off1;
            }
            CtrlSelectLabel Sel03_10_02 = (this.GetTemplateChild("Sel03_10_02") as CtrlSelectLabel);
            if (Sel03_10_02 != null) {
                // 一致条件名称１
                Sel03_10_02.MouseDown += Sel03_10_02_MouseDown;
            }
            // The remaining off-side first-item name labels reuse the same picker as Sel03_1_01.
            CtrlSelectLabel Sel03_8_01 = (this.GetTemplateChild("Sel03_8_01") as CtrlSelectLabel);
            if (Sel03_8_01 != null) {
                // ゲートタイマ
                Sel03_8_01.MouseDown += Sel03_1_01_MouseDown;
            }
            CtrlSelectLabel Sel03_9_01 = (this.GetTemplateChild("Sel03_9_01") as CtrlSelectLabel);
            if (Sel03_9_01 != null) {
                // インタ
                Sel03_9_01.MouseDown += Sel03_1_01_MouseDown;
            }
            CtrlSelectLabel Sel03_10_01 = (this.GetTemplateChild("Sel03_10_01") as CtrlSelectLabel);
            if (Sel03_10_01 != null) {
                // 一致信号
                Sel03_10_01.MouseDown += Sel03_1_01_MouseDown;
            }
            CtrlSelectLabel Sel03_13_01 = (this.GetTemplateChild("Sel03_13_01") as CtrlSelectLabel);
            if (Sel03_13_01 != null) {
                // ゲートタイマ
                Sel03_13_01.MouseDown += Sel03_1_01_MouseDown;
            }
            // The off-side connect label edits selItemOffConnect. OtherChange clears that item
            // back to type 0 whenever an off item becomes 9, 10 or 11.
            CtrlSelectLabel Sel03_4_01 = (this.GetTemplateChild("Sel03_4_01") as CtrlSelectLabel);
            if (Sel03_4_01 != null) {
                // 繋 OR り
                Sel03_4_01.MouseDown += Sel03_4_01_MouseDown;
            }
            // Sel03_1_02 opens the off match picker of Sel03_10_02, so it also writes into
            // selItemOffItem1.
            CtrlSelectLabel Sel03_1_02 = (this.GetTemplateChild("Sel03_1_02") as CtrlSelectLabel);
            if (Sel03_1_02 != null) {
                // タイマ
                Sel03_1_02.MouseDown += Sel03_10_02_MouseDown;
            }
            // The off-side second-item labels share Sel03_5_01_MouseDown. That handler writes
            // selItemOffItem2 and resets six name borders.
            CtrlSelectLabel Sel03_5_01 = (this.GetTemplateChild("Sel03_5_01") as CtrlSelectLabel);
            if (Sel03_5_01 != null) {
                // 類種名称２
                Sel03_5_01.MouseDown += Sel03_5_01_MouseDown;
            }
            CtrlSelectLabel Sel03_6_01 = (this.GetTemplateChild("Sel03_6_01") as CtrlSelectLabel);
            if (Sel03_6_01 != null) {
                // タイマ名称２
                Sel03_6_01.MouseDown += Sel03_5_01_MouseDown;
            }
            // This off-side timer label edits dTime3, the time paired with the second off item.
            CtrlSelectLabel Sel03_6_02 = (this.GetTemplateChild("Sel03_6_02") as CtrlSelectLabel);
            if (Sel03_6_02 != null) {
                //　タイマ
                Sel03_6_02.MouseDown += Sel03_6_02_MouseDown;
            }
            CtrlSelectLabel Sel03_11_01 = (this.GetTemplateChild("Sel03_11_01") as CtrlSelectLabel);
            if (Sel03_11_01 != null) {
                // 条件名称２
                Sel03_11_01.MouseDown += Sel03_5_01_MouseDown;
            }
            // Sel03_11_02 and Sel03_5_02 write the match pick into selItemOffItem2.
            CtrlSelectLabel Sel03_11_02 = (this.GetTemplateChild("Sel03_11_02") as CtrlSelectLabel);
            if (Sel03_11_02 != null) {
                // 条件
                Sel03_11_02.MouseDown += Sel03_11_02_MouseDown;
            }
            CtrlSelectLabel Sel03_7_01 = (this.GetTemplateChild("Sel03_7_01") as CtrlSelectLabel);
            if (Sel03_7_01 != null) {
                // 類種名称２
                Sel03_7_01.MouseDown += Sel03_5_01_MouseDown;
            }
            CtrlSelectLabel Sel03_12_01 = (this.GetTemplateChild("Sel03_12_01") as CtrlSelectLabel);
            if (Sel03_12_01 != null) {
                // 類種名称２
                Sel03_12_01.MouseDown += Sel03_5_01_MouseDown;
            }
            CtrlSelectLabel Sel03_14_01 = (this.GetTemplateChild("Sel03_14_01") as CtrlSelectLabel);
            if (Sel03_14_01 != null) {
                // 一致信号
                Sel03_14_01.MouseDown += Sel03_5_01_MouseDown;
            }
            // The images beside the second off item open editors for selItemOffItem2 through
            // PicImage_MouseDown_off2.
            CtrlSelectLabel Sel03_12_02 = (GetTemplateChild("Sel03_12_02") as CtrlSelectLabel);
            if (Sel03_12_02 != null) {
                // [目標時刻]の左に表示されている　画像
                Sel03_12_02.MouseDown += PicImage_MouseDown_off2;
            }
            CtrlSelectLabel Sel03_11_03 = (this.GetTemplateChild("Sel03_11_03") as CtrlSelectLabel);
            if (Sel03_11_03 != null) {
                // [一致信号名称]の左に表示されている　画像
                Sel03_11_03.MouseDown += PicImage_MouseDown_off2;
            }
            CtrlSelectLabel Sel03_5_02 = (this.GetTemplateChild("Sel03_5_02") as CtrlSelectLabel);
            if (Sel03_5_02 != null) {
                // 一致条件名称１
                Sel03_5_02.MouseDown += Sel03_11_02_MouseDown;
            }

            // The on/off pattern label edits selItemOnOffPattern.
            CtrlSelectLabel Sel04_0_01 = this.GetTemplateChild("Sel04_0_01") as CtrlSelectLabel;
            if (Sel04_0_01 != null) {
                // 条件
                Sel04_0_01.MouseDown += Sel04_0_01_MouseDown;
            }

            // The template must supply all four ToolTips, because each is dereferenced directly
            // when the handlers are attached.
            ToolTip ON1_ToolTip = this.GetTemplateChild("ON1_ToolTip") as ToolTip;
            ToolTip ON2_ToolTip = this.GetTemplateChild("ON2_ToolTip") as ToolTip;
            ToolTip OFF1_ToolTip = this.GetTemplateChild("OFF1_ToolTip") as ToolTip;
            ToolTip OFF2_ToolTip = this.GetTemplateChild("OFF2_ToolTip") as ToolTip;

            // All four tooltips share one Opened handler, which picks the memo to show from the
            // Tag of the tooltip's DockPanel. They also share one Closed handler, which empties
            // that panel again.
            ON1_ToolTip.Opened += ToolTipOpening;
            ON2_ToolTip.Opened += ToolTipOpening;
            OFF1_ToolTip.Opened += ToolTipOpening;
            OFF2_ToolTip.Opened += ToolTipOpening;

            ON1_ToolTip.Closed += ToolTip_Closed;
            ON2_ToolTip.Closed += ToolTip_Closed;
            OFF1_ToolTip.Closed += ToolTip_Closed;
            OFF2_ToolTip.Closed += ToolTip_Closed;

            // The signal name and memo in the row header come from signalOUT or signalFLAG at the
            // same index. Every binding after this switch goes through _strProgramType instead.
            // ChkKakkoConverter turns the memo into the memo label's Visibility.
            switch (userInputBoxType) {
                case UserInputBoxType.Out:
                    // 制御信号 名称
                    Sin_SetBinding("CheckOut_Sig", TextBlock.TextProperty,
                        "signalOUT[" + _nIndex + "].strName", null);
                    // 制御信号 コメント
                    TestSetBinding("CheckOut_Memo", ContentControl.ContentProperty,
                        "signalOUT[" + _nIndex + "].strMemo", null, null);
                    // 制御信号 コメント　括弧「()」
                    TestSetBinding("CheckOut_Memo", TextBlock.VisibilityProperty,
                        "signalOUT[" + _nIndex + "].strMemo", null, new ChkKakkoConverter());
                    break;
                case UserInputBoxType.Flag:
                    // フラグ信号 名称
                    Sin_SetBinding("CheckOut_Sig", TextBlock.TextProperty,
                        "signalFLAG[" + _nIndex + "].strName", null);
                    // フラグ信号 コメント
                    TestSetBinding("CheckOut_Memo", ContentControl.ContentProperty,
                        "signalFLAG[" + _nIndex + "].strMemo", null, null);
                    // フラグ信号 コメント　括弧「()」
                    TestSetBinding("CheckOut_Memo", TextBlock.VisibilityProperty,
                        "signalFLAG[" + _nIndex + "].strMemo", null, new ChkKakkoConverter());
                    break;
            }
            // 項目：使用
            TestSetBinding("CheckOut", ToggleButton.IsCheckedProperty,
                _strProgramType + "[" + _nIndex + "].Enable", null, null);

            // 使用無効
            TestRectSetBinding("UnEnablePanel", VisibilityProperty,
        _strProgramType + "[" + _nIndex + "].Enable", new BoolToVisibility_Not_Converter());

            // 類種が類種 定類・論理OR・論理AND・論理NOT
            TestPanelSetBinding("Sel01_1_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_im_Visible_Converter());
            // 類種が類種 定類・論理OR・論理AND
            TestPanelSetBinding("Sel01_2_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_tr_Visible_Converter());
            // 類種が類種 定類・論理OR
            TestPanelSetBinding("Sel01_3_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_c_Visible_Converter());
            // 類種が類種 タイマ
            TestPanelSetBinding("Sel01_4_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_t_Visible_Converter());
            // 類種が類種 タイムスタンプ
            TestPanelSetBinding("Sel01_5_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_s_Visible_Converter());
            // 類種が類種 カウンタ
            TestPanelSetBinding("Sel01_6_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_b_Visible_Converter());
            // 類種が類種 論理NOT
            TestPanelSetBinding("Sel01_9_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_f_Visible_Converter());
            // 類種が類種 ゲートタイマ
            TestPanelSetBinding("Sel01_10_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_ttp_Visible_Converter());
            // 類種が類種 バーコード
            TestPanelSetBinding("Sel01_11_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_m_Visible_Converter());
            // 類種が類種 バーコード
            TestPanelSetBinding("Sel01_12_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2",
                null, new Sel01_1_m_Visible_Converter());
            // 類種が類種：内容種類は [定信号,定シリアル,定バーコード,定点滅,定点灯,定消灯]あたり
            TestSetBinding("Sel01_1_01", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_i_Visible_Converter());
            // 内容種類は [定信号,定シリアル,定バーコード,定点滅,定点灯,定消灯]あたり
            TestSetBinding("Sel01_8_01", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2",
                null, new Sel01_1_i_Visible_Converter());
            // 類種が類種 シリアル
            TestPanelSetBinding("Sel01_5_03_Serial_Not", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_5_03_Serial_Not_Visible_Converter());
            // 制御・フラグ背景変更
            ObjectSetBinding("DragBord", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].OUTorFLG",
                null, new FLG_DragBord_Visible());
            // 使用・無効背景変更
            ObjectSetBinding("DragBord", BackgroundProperty,
                _strProgramType + "[" + _nIndex + "].Enable", 
                null, new FLG_DragBord_Color());




            // 串刺し条件に特化定義
            #region //====================================== 串刺し条件決定領域
            // 類種名称：信号名称
            Sin_SetBinding("Sel01_1_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // 類種名称：コメント
            TestSetBinding("Sel01_1_01_Memo", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null, null);
            // 類種名称：コメント　括弧「()」
            TestSetBinding("Sel01_1_01_Memo", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1", null, new Sel01_1_01_Memo_Visible_Converter());
            // 類種名称：内容種類は定信号でない場合（アウトプット、サイトライト、手動ボタン、制御ボタン、制御シリアルロード、制御バーコードロード ）
            TestSetBinding("Sel01_1_02", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_01_ItemSwitch_Visible_Converter());
            // 類種名称：内容種類は定信号でない場合（アウトプット、サイトライト、手動ボタン、制御ボタン、制御シリアルロード、制御バーコードロード ）
            TestSetBinding("Sel01_1_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_1_02_Converter());
            #endregion //====================================== 串刺し条件決定領域
            #region //====================================== 串刺し条件時刻的ON同時終了
            // タイマ名称：信号名称
            Sin_SetBinding("Sel01_2_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // タイマ名称：コメント
            Sin_SetBinding("Sel01_2_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // タイマ：信号時間 「（小数点他）」
            Sin_SetBinding("Sel01_2_03_Time_Value1", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                new Sel01_2_03_Value_t_Value1_Converter());
            // Value1 and Value2 both bind to the whole selItemOnItem1 object, and each converter
            // picks the part it shows. Because the path ends at the item, the text re-evaluates
            // only when the item property itself is reported as changed. That is why the handlers
            // store a new item instead of editing fields.
            Sin_SetBinding("Sel01_2_03_Time_Value2", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                new Sel01_2_03_Value_t_Value2_Converter());
            // タイマ：信号単位
            Sin_SetBinding("Sel01_2_03_Time_Unit1", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.Tima.Main_str", null);
            // Both unit labels show the same Tima.Main_str text. Their visibility is decided
            // separately by the two converters bound below.
            Sin_SetBinding("Sel01_2_03_Time_Unit2", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.Tima.Main_str", null);
            // タイマ：シンボル 「-」
            Sin_SetBinding("Sel01_2_03_Time_Symbol", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                new Sel01_2_03_Value_t_Symbol_Converter());
            // Unit1 and Unit2 visibility come from separate converters over the whole first item.
            // These converters decide which units appear beside the two values.
            Sin_SetBinding("Sel01_2_03_Time_Unit1", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                new Sel01_2_03_Value_t_Unit1Visible_Converter());
            Sin_SetBinding("Sel01_2_03_Time_Unit2", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                new Sel01_2_03_Value_t_Unit2Visible_Converter());
            #endregion //====================================== 串刺し条件時刻的ON同時終了
            #region //====================================== 串刺し条件カウンタの状態が設定値に達している
            // カウンタ名称：信号名称
            Sin_SetBinding("Sel01_3_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // カウンタ名称：コメント
            Sin_SetBinding("Sel01_3_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // カウンタ：カウンタ値
            TestSetBinding("Sel01_3_03_Counter", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1", null,
                new Sel01_2_03_Value_c_Converter());

            #endregion //====================================== 串刺し条件カウンタの状態が設定値に達している
            #region //====================================== 串刺し条件タイムスタンプ
            // タイムスタンプ名称：信号名称
            Sin_SetBinding("Sel01_4_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // タイムスタンプ名称：コメント
            Sin_SetBinding("Sel01_4_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // タイムスタンプ：メッセージ
            Sin_SetBinding("Sel01_4_02_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.Clock.Main_str", null);
            #endregion //====================================== 串刺し条件タイムスタンプ

            #region //====================================== 串刺し条件ゲートタイマ完了
            // タイムスタンプ名称：信号名称
            Sin_SetBinding("Sel01_10_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // タイムスタンプ名称：コメント
            Sin_SetBinding("Sel01_10_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            #endregion //====================================== 串刺し条件ゲートタイマ完了

            #region //====================================== 串刺し条件シリアルの設定値が一致している
            // カウンタ名称：信号名称
            Sin_SetBinding("Sel01_5_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // カウンタ名称：コメント
            Sin_SetBinding("Sel01_5_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // カウンタ：カウンタ値
            TestSetBinding("Sel01_5_03_Serial", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1", null,
                new Sel01_2_03_Value_s_Converter());
            #endregion //====================================== 串刺し条件シリアルの設定値が一致している
            #region //====================================== 串刺し条件バーコードの設定値が一致している
            // カウンタ名称：信号名称
            Sin_SetBinding("Sel01_6_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // カウンタ名称：コメント
            Sin_SetBinding("Sel01_6_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // カウンタ：カウンタ値
            TestSetBinding("Sel01_6_03_value", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1", null,
                new Sel01_6_03_Value_Converter());
            // Sel01_6_04, Sel01_9_02 and Sel01_11_02 share Sel01_6_04_Converter over
            // selItemOnItem1. Sel01_12_02, further down, uses the same converter over
            // selItemOnItem2.
            TestSetBinding("Sel01_6_04", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_6_04_Converter());
            #endregion //====================================== 串刺し条件バーコードの設定値が一致している

            #region //====================================== 串刺し条件インターロック状態
            // ボタン数：信号名称
            Sin_SetBinding("Sel01_9_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // ボタン数：コメント
            Sin_SetBinding("Sel01_9_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // ボタン数：ボタン数
            TestSetBinding("Sel01_9_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_6_04_Converter());
            #endregion //====================================== 串刺し条件インターロック状態
            #region //====================================== 串刺し条件一致信号

            // 一致信号：信号名称
            Sin_SetBinding("Sel01_11_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strName", null);
            // 一致信号：コメント
            Sin_SetBinding("Sel01_11_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1.signalitem.strMemo", null);
            // 一致信号
            TestSetBinding("Sel01_11_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem1",
                null, new Sel01_6_04_Converter());
            #endregion //====================================== 串刺し条件一致信号

            #region //====================================== 串刺し条件繋＞＞＞＞＞＞＞＞

            // 繋OR切換
            TestSetBinding("Sel01_7_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnConnect",
                null, new Sel01_7_01_Converter());
            #endregion //====================================== 串刺し条件繋＞＞＞＞＞＞＞＞

            #region //====================================== 串刺し条件類種名称2：信号
            // 類種名称：信号名称
            Sin_SetBinding("Sel01_8_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2.signalitem.strName", null);
            // 類種名称：コメント
            Sin_SetBinding("Sel01_8_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2.signalitem.strMemo", null);
            // 類種名称2：内容種類は定信号でない場合（アウトプット、サイトライト、手動ボタン、制御ボタン、制御シリアルロード、制御バーコードロード ）
            TestSetBinding("Sel01_8_02", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2",
                null, new Sel01_1_01_ItemSwitch_Visible_Converter());
            // 類種名称2：内容種類は定信号でない場合（アウトプット、サイトライト、手動ボタン、制御ボタン、制御シリアルロード、制御バーコードロード ）
            TestSetBinding("Sel01_8_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2",
                null, new Sel01_1_05_Converter());
            #endregion //====================================== 串刺し条件類種名称2：信号

            #region //====================================== 串刺し条件一致信号2
            // 一致信号
            Sin_SetBinding("Sel01_12_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2.signalitem.strName", null);
            // 一致信号
            Sin_SetBinding("Sel01_12_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2.signalitem.strMemo", null);
            // This gives the second-item match label the same content as the first-item match
            // labels, but read from selItemOnItem2.
            TestSetBinding("Sel01_12_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnItem2",
                null, new Sel01_6_04_Converter());
            #endregion //====================================== 串刺し条件一致信号


            #endregion 処理定義画面
            #region //====================================== 時刻的条件
            // The three condition rows, Sel02_1, Sel02_2 and Sel02_3, all bind selItemOnSituation
            // and selItemOnTime. Each row's panel converter decides from selItemOnSituation
            // whether that row is shown.
            TestSetBinding("Sel02_1_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_1_01_Converter());
            TestSetBinding("Sel02_1_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime", null, new Sel02_1_02_Converter());
            // dTime1 feeds the time label of all three rows through Sel02_1_03_Converter, so
            // editing it in one row changes what the others display.
            TestSetBinding("Sel02_1_03", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].dTime1", null, new Sel02_1_03_Converter());

            TestPanelSetBinding("Sel02_1_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_1_Visible_Converter());

            // The time label's visibility depends on selItemOnTime, not on dTime1. The value can
            // stay stored while it is hidden.
            TestSetBinding("Sel02_1_03", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime",
                null, new Sel02_1_02_d_Visible_Converter());
            #endregion
            #region //====================================== 時刻的条件タイマの設定値が経過している
            TestSetBinding("Sel02_2_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_2_01_Converter());
            TestSetBinding("Sel02_2_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime", null, new Sel02_2_02_Converter());
            TestSetBinding("Sel02_2_03", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].dTime1", null, new Sel02_1_03_Converter());
            TestSetBinding("Sel02_2_03", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime", null, new Sel02_1_02_d_Visible_Converter());
            TestPanelSetBinding("Sel02_2_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_2_Visible_Converter());
            #endregion
            #region //====================================== 時刻的条件カウンタの値が設定値に達した
            TestSetBinding("Sel02_3_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_3_01_Converter());
            TestSetBinding("Sel02_3_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime", null, new Sel02_3_02_Converter());
            TestSetBinding("Sel02_3_03", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].dTime1", null, new Sel02_1_03_Converter());
            TestSetBinding("Sel02_3_03", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnTime", null, new Sel02_1_02_d_Visible_Converter());
            // nCountNum appears only in the counter row, and uses its own _c converter instead of
            // the time converter.
            TestSetBinding("Sel02_3_05", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].nCountNum", null, new Sel02_1_03_Converter_c());
            TestPanelSetBinding("Sel02_3_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnSituation", null, new Sel02_3_Visible_Converter());
            #endregion
            #region //====================================== 出力：オフ
            // The off side mirrors the on side. selItemOffItem1 drives the Sel03_1, Sel03_2,
            // Sel03_3, Sel03_8, Sel03_10 and Sel03_13 groups. selItemOffItem2 drives Sel03_5,
            // Sel03_6, Sel03_7, Sel03_11, Sel03_12 and Sel03_14. Each group's panel visibility
            // comes from a converter over the whole item.
            Sin_SetBinding("Sel03_1_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strName", null);
            Sin_SetBinding("Sel03_1_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strMemo", null);
            TestSetBinding("Sel03_1_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1",
                null, new Sel03_1_02_Converter());
            TestPanelSetBinding("Sel03_1_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_2_02_i_Visible_Converter());
            // dTime2 is shown for the first off item. dTime3, bound further down with the same
            // converter, is shown for the second.
            TestSetBinding("Sel03_2_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].dTime2", null, new Sel02_1_03_Converter());
            TestPanelSetBinding("Sel03_2_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_2_02_d_Visible_Converter());
            // Sel03_3_01, Sel03_6_01 and Sel03_7_01 show a name that Sel03_5_01_Name_Converter
            // derives from the whole item, not from signalitem.strName.
            TestSetBinding("Sel03_3_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_5_01_Name_Converter());
            TestPanelSetBinding("Sel03_3_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_2_02_t_Visible_Converter());

            Sin_SetBinding("Sel03_10_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strName", null);
            Sin_SetBinding("Sel03_10_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strMemo", null);
            TestSetBinding("Sel03_10_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1",
                null, new Sel03_10_02_Converter());
            // The Sel03_10 and Sel03_11 groups share one visibility converter. So do the Sel03_13
            // and Sel03_14 groups, and the Sel03_8 and Sel03_12 groups. Each pair is applied once
            // to each off item.
            TestPanelSetBinding("Sel03_10_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_2_02_m_Visible_Converter());

            Sin_SetBinding("Sel03_8_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strName", null);
            Sin_SetBinding("Sel03_8_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strMemo", null);
            // The clock text of the first off item comes from Clock.Main_str. The clock editor in
            // the picture handlers rewrites Clock after a cancelled dialog.
            Sin_SetBinding("Sel03_8_02_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.Clock.Main_str", null);
            TestPanelSetBinding("Sel03_8_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_2_02_TIME_Visible_Converter());

            Sin_SetBinding("Sel03_13_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strName", null);
            Sin_SetBinding("Sel03_13_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1.signalitem.strMemo", null);
            TestPanelSetBinding("Sel03_13_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem1", null, new Sel03_5_02_tpj_Visible_Converter());



            // The off connect content follows selItemOffConnect. OtherChange replaces that item
            // with a fresh type 0 item when an off item becomes 9, 10 or 11.
            TestSetBinding("Sel03_4_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffConnect", null, new Sel03_4_01_Converter());

            Sin_SetBinding("Sel03_5_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strName", null);
            Sin_SetBinding("Sel03_5_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strMemo", null);
            // Sel03_5_02 uses its own visibility and content converters over the second off item,
            // unlike the Sel01_8_02 pair on the on side.
            TestSetBinding("Sel03_5_02", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2",
                null, new Sel03_5_02_ItemSwitch_Visible_Converter());
            TestSetBinding("Sel03_5_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2",
                null, new Sel03_5_02_Converter());

            TestPanelSetBinding("Sel03_5_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_02_i_Visible_Converter());


            // 一致信号
            Sin_SetBinding("Sel03_11_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strName", null);
            Sin_SetBinding("Sel03_11_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strMemo", null);
            TestPanelSetBinding("Sel03_11_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_2_02_m_Visible_Converter());
            TestSetBinding("Sel03_11_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2",
                null, new Sel03_10_02_Converter());

            Sin_SetBinding("Sel03_12_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strName", null);
            Sin_SetBinding("Sel03_12_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strMemo", null);
            Sin_SetBinding("Sel03_12_02_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.Clock.Main_str", null);
            TestPanelSetBinding("Sel03_12_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_2_02_TIME_Visible_Converter());

            Sin_SetBinding("Sel03_14_01_Name", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strName", null);
            Sin_SetBinding("Sel03_14_01_Memo", TextBlock.TextProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2.signalitem.strMemo", null);
            TestPanelSetBinding("Sel03_14_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_02_tpj_Visible_Converter());
            TestSetBinding("Sel03_6_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_01_Name_Converter());
            TestSetBinding("Sel03_6_02", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].dTime3", null, new Sel02_1_03_Converter());
            TestPanelSetBinding("Sel03_6_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_02_d_Visible_Converter());

            TestSetBinding("Sel03_7_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_01_Name_Converter());

            TestPanelSetBinding("Sel03_7_00", VisibilityProperty,
                _strProgramType + "[" + _nIndex + "].selItemOffItem2", null, new Sel03_5_02_t_Visible_Converter());
            #endregion
            #region //====================================== オンオフパターン
            // The on/off pattern label shows selItemOnOffPattern through its converter.
            TestSetBinding("Sel04_0_01", ContentControl.ContentProperty,
                _strProgramType + "[" + _nIndex + "].selItemOnOffPattern", null, new Sel04_0_01_Converter());
            #endregion

            // ボーダー色をバインド（枠色）
            SetBinding("CheckOut", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].OUT_Enabled.BorderColor", null);
            // Each label's border colour binds to a state object on the record that has the same
            // name, for example Sel01_1_01.BorderColor. The handlers and OtherChange reset these
            // objects to grey 200,200,200. SetBinding skips any part that is not found as a
            // ContentControl.
            SetBinding("Sel01_1_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_1_01.BorderColor", null);
            SetBinding("Sel01_2_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_01.BorderColor", null);
            SetBinding("Sel01_2_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_02.BorderColor", null);
            SetBinding("Sel01_2_03_Time", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_03_Time.BorderColor", null);
            SetBinding("Sel01_3_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_01.BorderColor", null);
            SetBinding("Sel01_3_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_02.BorderColor", null);
            SetBinding("Sel01_3_03_Counter", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_03_Counter.BorderColor", null);
            SetBinding("Sel01_4_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_4_01.BorderColor", null);
            SetBinding("Sel01_4_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_4_02.BorderColor", null);
            SetBinding("Sel01_5_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_01.BorderColor", null);
            SetBinding("Sel01_5_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_02.BorderColor", null);
            SetBinding("Sel01_5_03_Serial", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_03_Serial.BorderColor", null);
            SetBinding("Sel01_6_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_01.BorderColor", null);
            SetBinding("Sel01_6_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_02.BorderColor", null);
            SetBinding("Sel01_6_03_value", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_03_value.BorderColor", null);
            SetBinding("Sel01_6_04", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_04.BorderColor", null);
            SetBinding("Sel01_9_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_01.BorderColor", null);
            SetBinding("Sel01_9_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_03.BorderColor", null);
            SetBinding("Sel01_9_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_02.BorderColor", null);
            SetBinding("Sel01_7_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_7_01.BorderColor", null);
            SetBinding("Sel01_8_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_8_01.BorderColor", null);
            SetBinding("Sel02_1_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_01.BorderColor", null);
            SetBinding("Sel02_1_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_02.BorderColor", null);
            SetBinding("Sel02_1_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_03.BorderColor", null);
            SetBinding("Sel02_2_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_02.BorderColor", null);
            SetBinding("Sel02_2_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_03.BorderColor", null);
            SetBinding("Sel02_2_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_01.BorderColor", null);
            SetBinding("Sel02_3_05", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_05.BorderColor", null);
            SetBinding("Sel02_3_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_01.BorderColor", null);
            SetBinding("Sel02_3_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_02.BorderColor", null);
            SetBinding("Sel02_3_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_03.BorderColor", null);
            SetBinding("Sel03_2_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_2_01.BorderColor", null);
            SetBinding("Sel03_1_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_1_01.BorderColor", null);
            SetBinding("Sel03_2_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_2_02.BorderColor", null);
            SetBinding("Sel03_3_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_3_01.BorderColor", null);
            SetBinding("Sel03_9_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_01.BorderColor", null);
            SetBinding("Sel03_9_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_03.BorderColor", null);
            SetBinding("Sel03_9_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_02.BorderColor", null);
            SetBinding("Sel03_8_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_8_01.BorderColor", null);
            SetBinding("Sel03_8_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_8_02.BorderColor", null);
            SetBinding("Sel03_4_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_4_01.BorderColor", null);
            SetBinding("Sel03_5_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_5_01.BorderColor", null);
            SetBinding("Sel03_6_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_6_01.BorderColor", null);
            SetBinding("Sel03_6_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_6_02.BorderColor", null);
            SetBinding("Sel03_7_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_7_01.BorderColor", null);
            SetBinding("Sel04_0_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel04_0_01.BorderColor", null);
            SetBinding("Sel01_11_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_01.BorderColor", null);
            SetBinding("Sel01_11_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_03.BorderColor", null);
            SetBinding("Sel01_11_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_02.BorderColor", null);
            SetBinding("Sel01_10_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_10_01.BorderColor", null);
            SetBinding("Sel01_12_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_01.BorderColor", null);
            SetBinding("Sel01_12_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_03.BorderColor", null);
            SetBinding("Sel01_12_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_02.BorderColor", null);
            SetBinding("Sel03_10_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_01.BorderColor", null);
            SetBinding("Sel03_10_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_03.BorderColor", null);
            SetBinding("Sel03_10_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_02.BorderColor", null);
            SetBinding("Sel03_11_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_01.BorderColor", null);
            SetBinding("Sel03_11_03", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_03.BorderColor", null);
            SetBinding("Sel03_11_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_02.BorderColor", null);
            SetBinding("Sel03_12_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_12_01.BorderColor", null);
            SetBinding("Sel03_12_02", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_12_02.BorderColor", null);
            SetBinding("Sel03_13_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_13_01.BorderColor", null);
            SetBinding("Sel03_14_01", Control.BorderBrushProperty, _strProgramType + "[" + _nIndex + "].Sel03_14_01.BorderColor", null);

            // ボーダー太さをバインド（枠幅）
            SetBinding("CheckOut", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].OUT_Enabled.BorderThick", null);
            // Border thickness follows the same state objects through BorderThick, and resets go
            // back to 1 on every side. A new label needs an entry in both this list and the colour
            // list.
            SetBinding("Sel01_1_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_1_01.BorderThick", null);
            SetBinding("Sel01_2_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_01.BorderThick", null);
            SetBinding("Sel01_2_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_02.BorderThick", null);
            SetBinding("Sel01_2_03_Time", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_2_03_Time.BorderThick", null);
            SetBinding("Sel01_3_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_01.BorderThick", null);
            SetBinding("Sel01_3_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_02.BorderThick", null);
            SetBinding("Sel01_3_03_Counter", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_3_03_Counter.BorderThick", null);
            SetBinding("Sel01_4_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_4_01.BorderThick", null);
            SetBinding("Sel01_4_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_4_02.BorderThick", null);
            SetBinding("Sel01_5_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_01.BorderThick", null);
            SetBinding("Sel01_5_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_02.BorderThick", null);
            SetBinding("Sel01_5_03_Serial", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_5_03_Serial.BorderThick", null);
            SetBinding("Sel01_6_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_01.BorderThick", null);
            SetBinding("Sel01_6_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_02.BorderThick", null);
            SetBinding("Sel01_6_03_value", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_03_value.BorderThick", null);
            SetBinding("Sel01_6_04", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_6_04.BorderThick", null);
            SetBinding("Sel01_9_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_01.BorderThick", null);
            SetBinding("Sel01_9_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_03.BorderThick", null);
            SetBinding("Sel01_9_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_9_02.BorderThick", null);
            SetBinding("Sel01_7_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_7_01.BorderThick", null);
            SetBinding("Sel01_8_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_8_01.BorderThick", null);
            SetBinding("Sel02_1_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_01.BorderThick", null);
            SetBinding("Sel02_1_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_02.BorderThick", null);
            SetBinding("Sel02_1_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_1_03.BorderThick", null);
            SetBinding("Sel02_2_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_02.BorderThick", null);
            SetBinding("Sel02_2_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_03.BorderThick", null);
            SetBinding("Sel02_2_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_2_01.BorderThick", null);
            SetBinding("Sel02_3_05", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_05.BorderThick", null);
            SetBinding("Sel02_3_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_01.BorderThick", null);
            SetBinding("Sel02_3_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_02.BorderThick", null);
            SetBinding("Sel02_3_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel02_3_03.BorderThick", null);
            SetBinding("Sel03_2_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_2_01.BorderThick", null);
            SetBinding("Sel03_1_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_1_01.BorderThick", null);
            SetBinding("Sel03_2_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_2_02.BorderThick", null);
            SetBinding("Sel03_3_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_3_01.BorderThick", null);
            SetBinding("Sel03_9_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_01.BorderThick", null);
            SetBinding("Sel03_9_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_03.BorderThick", null);
            SetBinding("Sel03_9_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_9_02.BorderThick", null);
            SetBinding("Sel03_8_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_8_01.BorderThick", null);
            SetBinding("Sel03_8_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_8_02.BorderThick", null);
            SetBinding("Sel03_4_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_4_01.BorderThick", null);
            SetBinding("Sel03_5_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_5_01.BorderThick", null);
            SetBinding("Sel03_6_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_6_01.BorderThick", null);
            SetBinding("Sel03_6_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_6_02.BorderThick", null);
            SetBinding("Sel03_7_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_7_01.BorderThick", null);
            SetBinding("Sel04_0_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel04_0_01.BorderThick", null);
            SetBinding("Sel01_11_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_01.BorderThick", null);
            SetBinding("Sel01_11_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_03.BorderThick", null);
            SetBinding("Sel01_11_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_11_02.BorderThick", null);
            SetBinding("Sel01_10_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_10_01.BorderThick", null);
            SetBinding("Sel01_12_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_01.BorderThick", null);
            SetBinding("Sel01_12_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_03.BorderThick", null);
            SetBinding("Sel01_12_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel01_12_02.BorderThick", null);
            SetBinding("Sel03_10_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_01.BorderThick", null);
            SetBinding("Sel03_10_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_03.BorderThick", null);
            SetBinding("Sel03_10_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_10_02.BorderThick", null);
            SetBinding("Sel03_11_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_01.BorderThick", null);
            SetBinding("Sel03_11_03", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_03.BorderThick", null);
            SetBinding("Sel03_11_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_11_02.BorderThick", null);
            SetBinding("Sel03_12_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_12_01.BorderThick", null);
            SetBinding("Sel03_12_02", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_12_02.BorderThick", null);
            SetBinding("Sel03_13_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_13_01.BorderThick", null);
            SetBinding("Sel03_14_01", Control.BorderThicknessProperty, _strProgramType + "[" + _nIndex + "].Sel03_14_01.BorderThick", null);
        }

        #region シリアル・バーコードクリック
        /// <summary>
        /// Opens the editor for the function that the first on-item refers to, chosen by that
        /// item's nType, in a modal WinFunc. Before each dialog it deep-copies the table entry
        /// being edited, and writes the copy back when the dialog ends with ok false. Afterwards it
        /// restores Common.g_Func_SelectItem, refreshes the function panel, and retypes the item
        /// with Serial_Barcode_ItemChange.
        /// </summary>
        private void PicImage_MouseDown(object sender, MouseButtonEventArgs e) {
            // Finds the owning CustomInputBox by walking up the visual tree from the clicked
            // label. The Name of that box, not _strProgramType, picks the Out or Flg table below,
            // so names of output rows must contain "Out".
            CustomInputBox custom = VisualTreeHelperWrapper.FindAncestor<CustomInputBox>((CtrlSelectLabel)sender); ;
            int n_PicType = 0;
            int temp_g_Func_SelectItems = 0;
            // Saves slot 0 of the shared selection so it can be put back at the end. Slot 1 is not
            // saved; it is reset from Common.tree_Select_Info.Tag instead.
            temp_g_Func_SelectItems = Common.g_Func_SelectItem[0];
            // The new ProgramData is replaced at once by the record from the shared table. Later
            // writes, such as the Tima text and the final selItemOnItem1 update, therefore land on
            // the shared record.
            ProgramData programData = new ProgramData();

            if (custom.Name.Contains("Out")) {
                // Out
                programData = MainWindow.m_CommonData.programOutData[custom.nIndex];
            } else {
                // Flg
                programData = MainWindow.m_CommonData.programFlgData[custom.nIndex];
            }

            // The starting editor type is the first item's nType. The serial-name check below can
            // still override it.
            n_PicType = Convert.ToInt32(programData.selItemOnItem1.nType);

            //バーコードの場合に条件選択項目と同じタイプに変更させる
            if (programData.selItemOnItem1.signalitem.strName.Contains("SER")) {
                // For a first item whose signal name contains "SER", the editor type becomes 13
                // whatever RecBaseData holds, so the serial editor opens. strNo is one-based, so
                // strNo "1" reads g_Func_Serial[0].
                if (Common.g_Func_Serial[Convert.ToInt32(programData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData == 3) {
                    n_PicType = 13;
                } else {
                    n_PicType = 13;
                }
            }

            // For any type other than 15, slot 1 of the shared selection becomes the item's
            // one-based signal number. The editors index their tables with slot 1 minus 1, so
            // strNo "5" edits entry 4. Type 15 keeps the current slot 1.
            if (n_PicType != 15) {  //バーコード以外の場合　内容種類番号を設定する
                if (custom.Name.Contains("Out")) {
                    // Out
                    programData = MainWindow.m_CommonData.programOutData[custom.nIndex];
                } else {
                    // Flg
                    programData = MainWindow.m_CommonData.programFlgData[custom.nIndex];
                }
                //バーコードでない場合Funcの選択部分を変更
                Common.g_Func_SelectItem[1] = Convert.ToInt32(programData.selItemOnItem1.signalitem.strNo);
            }

            // Reuses the Main_Function already shown as the first child of FunctionPanel, or
            // builds a detached one so that mainFunc and the final Disp_Chenge call have a target.
            // The hosting window must be a MainWindow, and the first child of that panel must be a
            // Main_Function.
            Main_Function main = null;
            if (((MainWindow)Window.GetWindow(this)).FunctionPanel.Children.Count != 0) {
                main = (Main_Function)((MainWindow)Window.GetWindow(this)).FunctionPanel.Children[0];
            } else {
                main = new Main_Function();
            }

            //個別で保存するのをオンにする
            Common.Individual = true;

            // Common.Individual stays true only while the editor is open, and the code after the
            // switch sets it back to false. A type with no case opens nothing, but still goes
            // through the restore, refresh and retype steps.
            switch (n_PicType) {
                // Slot 0 is set to the editor kind before WinFunc is built from both slots. The
                // window receives these values, so their order matters. The multi editor's name
                // panel is hidden here.
                case 4: {   //非同期
                        Common.g_Func_SelectItem[0] = 2;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Multi area = new Func_Multi();
                        area.mainFunc = main;
                        area.name_pnl.Visibility = Visibility.Hidden;
                        winf.pnl.Children.Add(area);

                        // The deep copy taken before ShowDialog is the cancel state. If the dialog
                        // closes with ok false, the table entry is overwritten with this copy,
                        // which discards anything the editor changed in the live entry.
                        Common.G_Func_Multi func = CopyHelper.DeepCopy<Common.G_Func_Multi>(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1]);

                        winf.ShowDialog();
                        if (winf.ok == false) {
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1] = func;
                        }
                        break;
                    }
                // The gate timer editor uses slot 0 = 0 and edits g_Func_Tima at slot 1 minus 1,
                // with the same copy-and-restore pattern as above.
                case 10: {   //ゲートタイマ          
                        Common.g_Func_SelectItem[0] = 0;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Tima_Pro area = new Func_Tima_Pro();
                        area.mainFunc = main;
                        winf.pnl.Children.Add(area);

                        Common.G_Func_Tima func = CopyHelper.DeepCopy<Common.G_Func_Tima>(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1]);

                        winf.ShowDialog();
                        if (winf.ok == false) {
                            Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1] = func;
                        }

                        // The timer text is copied back into the first item whether the dialog was
                        // accepted or cancelled. The row then shows the edited or restored
                        // Main_str of the entry at slot 1 minus 1.
                        programData.selItemOnItem1.Tima.Main_str = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Tima.Main_str;
                        break;
                    }
                // Uses slot 0 = 1 with the counter editor, which keeps a deep copy of
                // g_Func_Counta for a cancelled dialog.
                case 11: {   //ゲートタイマ完了      
                        Common.g_Func_SelectItem[0] = 1;

                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Counta_Pro area = new Func_Counta_Pro();
                        area.mainFunc = main;

                        winf2.pnl.Children.Add(area);

                        Common.G_Func_Counta func = CopyHelper.DeepCopy<Common.G_Func_Counta>(Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1]);

                        winf2.ShowDialog();
                        if (winf2.ok == false) {
                            Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1] = func;
                        }
                        break;
                    }
                // Uses slot 0 = 3 with the free editor, which keeps a deep copy of g_Func_Free for
                // a cancelled dialog.
                case 12: {        //フリー

                        Common.g_Func_SelectItem[0] = 3;

                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Free_Pro area = new Func_Free_Pro();
                        area.mainFunc = main;

                        winf2.pnl.Children.Add(area);

                        Common.G_Func_Free func = CopyHelper.DeepCopy<Common.G_Func_Free>(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1]);

                        winf2.ShowDialog();
                        if (winf2.ok == false) {
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1] = func;
                        }
                        break;
                    }
                case 13: {        //シリアル

                        Common.g_Func_SelectItem[0] = 4;    //File情報が３から順に入るため＋１する

                        // The window gets slot 1 plus one, as the existing note says, while the
                        // copy and restore still use slot 1 minus 1. With slot 1 = 2, WinFunc
                        // receives 3 and g_Func_Serial[1] is the entry that is copied.
                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1] + 1);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Serial_Pro area = new Func_Serial_Pro();
                        area.mainFunc = main;

                        // A 20 by 20 gear image is added to the editor's header with a left margin
                        // of 430 and zero elsewhere. Clicking it calls the window's
                        // Gear_MouseDown, and it shows a hand cursor.
                        Image img = new Image();
                        img.Source = ((MainWindow)Window.GetWindow(this)).bmpImage_Gear;
                        img.MouseDown += new MouseButtonEventHandler(winf2.Gear_MouseDown);
                        img.Cursor = Cursors.Hand;
                        img.Width = 20;
                        img.Height = 20;
                        var Thick = img.Margin;
                        Thick.Left = 430;
                        Thick.Right = 0;
                        Thick.Top = 10;
                        Thick.Bottom = 0;
                        img.Margin = Thick;

                        area.pnl_Hedder.Children.Add(img);

                        winf2.pnl.Children.Add(area);

                        Common.G_Func_Serial func = CopyHelper.DeepCopy<Common.G_Func_Serial>(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1]);

                        winf2.ShowDialog();
                        if (winf2.ok == false) {
                            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1] = func;
                        }
                        break;
                    }
                // Uses slot 0 = 9 with the clock editor. After the dialog closes, the clock editor
                // either restores the table or saves text, depending on the result.
                case 14: {   //制御クロック

                        Common.g_Func_SelectItem[0] = 9;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Clock_Pro area = new Func_Clock_Pro();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        Common.G_Func_Clock func = CopyHelper.DeepCopy<Common.G_Func_Clock>(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);

                        winf.ShowDialog();

                        // On cancel, the clock entry is restored and the first item's Clock is
                        // taken from g_Func_Clock at the item's nID. Here nID is used as a
                        // zero-based index, while strNo is treated as one-based. On ok, the
                        // editor's Set_Text_Ssve runs instead.
                        if (winf.ok == false) {
                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1] = func;
                            if (custom.Name.Contains("Out")) {
                                //Out
                                MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOnItem1.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOnItem1.nID].Set_Text;
                            } else {
                                //Flg
                                MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOnItem1.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOnItem1.nID].Set_Text;
                            }
                        } else {
                            area.Set_Text_Ssve();
                        }
                        break;
                    }
                // Barcode editing works on the single g_Func_Barcode object, not an array entry.
                // WinFunc is opened with a fixed 1. The editor's test border and row layout are
                // stripped, its list gets a right margin of 15, and canvas1 is collapsed.
                case 15: {
                        Common.g_Func_SelectItem[0] = 5;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], 1);
                        winf.Owner = Window.GetWindow(this);

                        Func_Barcode area = new Func_Barcode();
                        area.mainFunc = main;
                        area.pnl_Ground.Children.Remove(area.bdr_Test);
                        area.pnl_Ground.RowDefinitions.Clear();
                        var Thick2 = area.lstBarcodeDatas.Margin;
                        Thick2.Right = 15;
                        area.lstBarcodeDatas.Margin = Thick2;
                        area.canvas1.Visibility = Visibility.Collapsed;
                        winf.pnl.Children.Add(area);

                        // The whole barcode object is deep-copied and put back when the dialog
                        // ends with ok false.
                        Common.G_Func_Barcode func = CopyHelper.DeepCopy<Common.G_Func_Barcode>(Common.g_Func_Barcode);

                        winf.ShowDialog();
                        if ((winf.ok == false)) {
                            Common.g_Func_Barcode = func;
                        }
                        break;
                    }
            }

            //個別で保存するのをオフにする
            Common.Individual = false;

            // Slot 1 goes back to the tree selection tag, not to its value from before the click.
            // Slot 0 goes back to the value saved at entry.
            Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

            Common.g_Func_SelectItem[0] = temp_g_Func_SelectItems;

            // Type 14, the clock editor, skips the function-panel refresh. Every other type,
            // including types with no case, calls Disp_Chenge.
            if (n_PicType != 14) {
                main.Disp_Chenge();
            }

            // Runs Serial_Barcode_ItemChange on the shared record, so a serial-named first item
            // gets type 15 or 13 depending on its serial's RecBaseData. This also runs after a
            // cancelled dialog or a type with no case.
            programData.selItemOnItem1 = Serial_Barcode_ItemChange(programData);
        }
        /// <summary>
        /// Uses the same dispatch as PicImage_MouseDown, but keyed on selItemOnItem2. It has no
        /// serial-name override, no Common.Individual flag and no deep copy, so nothing here puts a
        /// table entry back after a dialog closes.
        /// </summary>
        private void PicImage_MouseDown_on2(object sender, MouseButtonEventArgs e) {
            CustomInputBox custom = VisualTreeHelperWrapper.FindAncestor<CustomInputBox>((CtrlSelectLabel)sender); ;
            int n_PicType = 0;
            int temp_g_Func_SelectItems = 0;
            temp_g_Func_SelectItems = Common.g_Func_SelectItem[0];
            if (custom.Name.Contains("Out")) {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOnItem2.nType);

                // Type 15 leaves slot 1 untouched, because the barcode window is opened with a
                // fixed 1 rather than with slot 1.
                if (n_PicType != 15) {
                    Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOnItem2.signalitem.strNo);
                }
            } else {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOnItem2.nType);

                if (n_PicType != 15) {
                    Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOnItem2.signalitem.strNo);
                }
            }

            Main_Function main = null;
            if (((MainWindow)Window.GetWindow(this)).FunctionPanel.Children.Count != 0) {
                main = (Main_Function)((MainWindow)Window.GetWindow(this)).FunctionPanel.Children[0];
            } else {
                main = new Main_Function();
            }

            switch (n_PicType) {
                case 4: {   //非同期
                        Common.g_Func_SelectItem[0] = 2;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        // The multi editor keeps its name panel visible here, while the first-item
                        // handler hides it.
                        Func_Multi area = new Func_Multi();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        winf.ShowDialog();
                        break;
                    }
                case 10: {   //ゲートタイマ          
                        Common.g_Func_SelectItem[0] = 0;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Tima_Pro area = new Func_Tima_Pro();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        winf.ShowDialog();
                        break;
                    }
                case 11: {   //ゲートタイマ完了      

                        Common.g_Func_SelectItem[0] = 1;

                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Counta_Pro area = new Func_Counta_Pro();
                        area.mainFunc = main;

                        winf2.pnl.Children.Add(area);

                        winf2.ShowDialog();
                        break;
                    }
                case 12: {        //フリー

                        Common.g_Func_SelectItem[0] = 3;

                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Free_Pro area = new Func_Free_Pro();
                        area.mainFunc = main;

                        winf2.pnl.Children.Add(area);

                        winf2.ShowDialog();
                        break;
                    }
                case 13: {        //シリアル

                        Common.g_Func_SelectItem[0] = 4;    //File情報が３から順に入るため＋１する

                        // As in the first-item handler, the serial window receives slot 1 plus
                        // one.
                        WinFunc winf2 = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1] + 1);
                        winf2.Owner = Window.GetWindow(this);
                        Func_Serial_Pro area = new Func_Serial_Pro();
                        area.mainFunc = main;

                        Image img = new Image();
                        img.Source = ((MainWindow)Window.GetWindow(this)).bmpImage_Gear;
                        img.MouseDown += new MouseButtonEventHandler(winf2.Gear_MouseDown);
                        img.Cursor = Cursors.Hand;
                        img.Width = 20;
                        img.Height = 20;
                        var Thick = img.Margin;
                        Thick.Left = 430;
                        Thick.Right = 0;
                        Thick.Top = 10;
                        Thick.Bottom = 0;
                        img.Margin = Thick;

                        area.pnl_Hedder.Children.Add(img);

                        winf2.pnl.Children.Add(area);

                        winf2.ShowDialog();
                        break;
                    }
                case 14: {   //制御クロック
                        Common.g_Func_SelectItem[0] = 9;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Clock_Pro area = new Func_Clock_Pro();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        winf.ShowDialog();
                        break;
                    }
                case 15: {
                        Common.g_Func_SelectItem[0] = 5;

                        // The barcode editor is stripped in the same way as in the first-item
                        // handler, except that canvas1 is left visible.
                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], 1);
                        winf.Owner = Window.GetWindow(this);
                        Func_Barcode area = new Func_Barcode();
                        area.mainFunc = main;

                        area.pnl_Ground.Children.Remove(area.bdr_Test);
                        area.pnl_Ground.RowDefinitions.Clear();
                        var Thick2 = area.lstBarcodeDatas.Margin;
                        Thick2.Right = 15;
                        area.lstBarcodeDatas.Margin = Thick2;
                        winf.pnl.Children.Add(area);

                        winf.ShowDialog();
                        break;
                    }
            }

            // Slot 1 is reset to the tree tag and slot 0 to its saved value. Any later picture
            // click then starts from the tree's selection.
            Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

            Common.g_Func_SelectItem[0] = temp_g_Func_SelectItems;

            if (n_PicType != 14) {
                main.Disp_Chenge();
            }
        }

        /// <summary>
        /// Handles images beside the first off item. Only type 6 (multi) and type 14 (clock) open
        /// an editor, and both restore their table entry on cancel. Slot 1 is set from strNo for
        /// every type, so strNo must convert to an integer even when no editor opens.
        /// </summary>
        private void PicImage_MouseDown_off1(object sender, MouseButtonEventArgs e) {
            CustomInputBox custom = VisualTreeHelperWrapper.FindAncestor<CustomInputBox>((CtrlSelectLabel)sender); ;
            int n_PicType = 0;
            int temp_g_Func_SelectItems = 0;
            temp_g_Func_SelectItems = Common.g_Func_SelectItem[0];
            if (custom.Name.Contains("Out")) {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem1.nType);

                Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem1.signalitem.strNo);
            } else {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem1.nType);

                Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem1.signalitem.strNo);
            }

            Main_Function main = null;
            if (((MainWindow)Window.GetWindow(this)).FunctionPanel.Children.Count != 0) {
                main = (Main_Function)((MainWindow)Window.GetWindow(this)).FunctionPanel.Children[0];
            } else {
                main = new Main_Function();
            }

            switch (n_PicType) {
                // On the off side the multi editor is type 6, while on the on side it is type 4.
                // The name panel is hidden as in the first-item handler.
                case 6: {   //非同期
                        Common.g_Func_SelectItem[0] = 2;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Multi area = new Func_Multi();
                        area.mainFunc = main;

                        area.name_pnl.Visibility = Visibility.Hidden;

                        winf.pnl.Children.Add(area);

                        // Copying before ShowDialog lets a cancel put back g_Func_Multi at slot 1
                        // minus 1.
                        Common.G_Func_Multi func = CopyHelper.DeepCopy<Common.G_Func_Multi>(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1]);
                        winf.ShowDialog();
                        if (winf.ok == false) {
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1] = func;
                        }
                        break;
                    }
                case 14: {   //制御クロック
                        Common.g_Func_SelectItem[0] = 9;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Clock_Pro area = new Func_Clock_Pro();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        Common.G_Func_Clock func = CopyHelper.DeepCopy<Common.G_Func_Clock>(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);
                        winf.ShowDialog();
                        // On cancel, the clock entry is restored and the first off item's Clock is
                        // read from g_Func_Clock at that item's nID. On ok, Set_Text_Ssve runs.
                        if (winf.ok == false) {
                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1] = func;
                            if (custom.Name.Contains("Out")) {
                                //Out
                                MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem1.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem1.nID].Set_Text;
                            } else {
                                //Flg
                                MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem1.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem1.nID].Set_Text;
                            }
                        } else {
                            area.Set_Text_Ssve();
                        }
                        break;
                    }
            }

            // Both selection slots are put back before the optional refresh, and type 14 again
            // skips Disp_Chenge.
            Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

            Common.g_Func_SelectItem[0] = temp_g_Func_SelectItems;

            if (n_PicType != 14) {
                main.Disp_Chenge();
            }
        }
        /// <summary>
        /// Mirrors the first-off-item handler for selItemOffItem2. The only difference is that the
        /// multi editor here has no cancel restore and keeps its name panel visible.
        /// </summary>
        private void PicImage_MouseDown_off2(object sender, MouseButtonEventArgs e) {
            CustomInputBox custom = VisualTreeHelperWrapper.FindAncestor<CustomInputBox>((CtrlSelectLabel)sender); ;
            int n_PicType = 0;
            int temp_g_Func_SelectItems = 0;
            temp_g_Func_SelectItems = Common.g_Func_SelectItem[0];
            if (custom.Name.Contains("Out")) {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem2.nType);

                Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem2.signalitem.strNo);
            } else {
                n_PicType = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem2.nType);

                Common.g_Func_SelectItem[1] = Convert.ToInt32(MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem2.signalitem.strNo);
            }

            Main_Function main = null;
            if (((MainWindow)Window.GetWindow(this)).FunctionPanel.Children.Count != 0) {
                main = (Main_Function)((MainWindow)Window.GetWindow(this)).FunctionPanel.Children[0];
            } else {
                main = new Main_Function();
            }

            switch (n_PicType) {
                case 6: {   //非同期
                        Common.g_Func_SelectItem[0] = 2;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Multi area = new Func_Multi();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);

                        winf.ShowDialog();
                        break;
                    }
                case 14: {   //制御クロック
                        Common.g_Func_SelectItem[0] = 9;

                        WinFunc winf = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        winf.Owner = Window.GetWindow(this);
                        Func_Clock_Pro area = new Func_Clock_Pro();
                        area.mainFunc = main;

                        winf.pnl.Children.Add(area);
                        // The clock copy is taken only in this case. A cancel restores
                        // g_Func_Clock and then reloads the second off item's Clock from the entry
                        // at its nID.
                        Common.G_Func_Clock func = CopyHelper.DeepCopy<Common.G_Func_Clock>(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);
                        winf.ShowDialog();

                        if (winf.ok == false) {
                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1] = func;
                            if (custom.Name.Contains("Out")) {
                                //Out
                                MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem2.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programOutData[custom.nIndex].selItemOffItem2.nID].Set_Text;
                            } else {
                                //Flg
                                MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem2.Clock = Common.g_Func_Clock[MainWindow.m_CommonData.programFlgData[custom.nIndex].selItemOffItem2.nID].Set_Text;
                            }
                        } else {
                            area.Set_Text_Ssve();
                        }
                        break;
                    }
            }

            // The selection is restored in the same way as in the other picture handlers, so the
            // tree selection wins over whatever the editor left in slot 1.
            Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

            Common.g_Func_SelectItem[0] = temp_g_Func_SelectItems;

            if (n_PicType != 14) {
                main.Disp_Chenge();
            }
        }
        #endregion

        #region 類種   

        /// <summary>
        /// 類種を取得して画像を更新する
        /// </summary>
        /// <param name="programData">データ1パターン分</param>
        /// <returns>データ1パターン分</returns>
        public static SelectedItem Serial_Barcode_ItemChange(ProgramData programData) {
            // The new SelectedItem is replaced at once by the record's first item. That item is
            // what gets adjusted and returned, and callers store the result back into
            // selItemOnItem1.
            SelectedItem temp = new SelectedItem();
            temp = programData.selItemOnItem1;
            // Only items whose signal name contains "SER" are retyped. Any other item is returned
            // as it came.
            if (programData.selItemOnItem1.signalitem.strName.Contains("SER"))
            {
                // The serial table entry at the one-based strNo decides the type. RecBaseData 3
                // makes the item type 15, and any other value makes it type 13.
                if (Common.g_Func_Serial[Convert.ToInt32(programData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData == 3) {
                    // バーコードの条件にする
                    temp.nType = 15;

                    // The repair applies only when the text of nData's runtime type equals
                    // "ValueData". A value whose text contains the decimal separator D_DP is reset
                    // to the pair 1 and 2. So is a value outside 1 to 800: Value1 = 900 gives 1
                    // and 2, while Value1 = 5 with Value2 = 7 stays.
                    if (temp.nData.GetType().ToString() == "ValueData") {
                        // 文字列の条件の値が正数でない場合
                        if (((ValueData)temp.nData).Value1.Value.ToString().Contains(MainWindow.m_CommonData.D_DP) ||
                            ((ValueData)temp.nData).Value2.Value.ToString().Contains(MainWindow.m_CommonData.D_DP)) {
                            ((ValueData)temp.nData).Value1.Value = 1;
                            ((ValueData)temp.nData).Value2.Value = 2;
                        }
                        // 値の範囲外である場合
                        if (((ValueData)temp.nData).Value1.Value <= 0 || 800 < ((ValueData)temp.nData).Value1.Value ||
                            ((ValueData)temp.nData).Value2.Value <= 0 || 800 < ((ValueData)temp.nData).Value2.Value) {
                            ((ValueData)temp.nData).Value1.Value = 1;
                            ((ValueData)temp.nData).Value2.Value = 2;
                        }
                    }
                } else {
                    // シリアルの条件にする
                    temp.nType = 13;
                }
            }

            return temp;
        }
        #endregion



        /// <summary>
        /// データ種別（タイプ）のデータを展開する
        /// </summary>
        /// <param name="p_type"></param>
        public void DataSet(UserInputBoxType p_type, int p_nIndex) {

            // Must run before the template is applied, because OnApplyTemplate reads _nIndex and
            // _strProgramType to build every binding path. Calling it later changes which record
            // the click handlers edit, but leaves the bindings on the old paths.
            _nIndex = p_nIndex;     // 自分が表すべきプログラムのインデックス

            userInputBoxType = p_type;  // ユーザーインプットタイプ

            // Any type other than Out maps to programFlgData.
            if (userInputBoxType == UserInputBoxType.Out) {
                _strProgramType = "programOutData";
            } else {
                _strProgramType = "programFlgData";
            }
        }

        #region データバインド
        /// <summary>
        /// コントロールにプロパティをバインドします
        /// </summary>
        /// <param name="p_strControlName">コントロールの名称</param>
        /// <param name="p_dependency">バインドするコントロールのプロパティ</param>
        /// <param name="p_strPath">バインド元の値</param>
        /// <param name="p_strFormat">バインド元の値のフォーマット</param>
        public void SetBinding(string p_strControlName, DependencyProperty p_dependency, string p_strPath, string p_strFormat) {
            // Binds only when the named part exists and is a ContentControl; otherwise it does
            // nothing. The binding has no Source, so the path resolves against the DataContext.
            // PropertyChanged pushes edits back immediately for two-way targets, and a non-null
            // format is set as ContentStringFormat.
            ContentControl control = this.GetTemplateChild(p_strControlName) as ContentControl;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
                if (p_strFormat != null) {
                    control.ContentStringFormat = p_strFormat;
                }
            }
        }
        public void TestRectSetBinding(string p_strControlName, DependencyProperty p_dependency
                , string p_strPath, System.Windows.Data.IValueConverter converter) {
            // Rectangle variant, used for the UnEnablePanel overlay whose visibility is the
            // inverse of Enable. Any other element type is skipped.
            Rectangle control = this.GetTemplateChild(p_strControlName) as Rectangle;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);
                binding.Converter = converter;
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
            }
        }
        public void Sin_SetBinding(string p_strControlName, DependencyProperty p_dependency
                , string p_strPath, System.Windows.Data.IValueConverter converter) {
            // TextBlock variant. A null converter passes the source value through unchanged, which
            // is how the plain name and memo bindings are built.
            TextBlock control = this.GetTemplateChild(p_strControlName) as TextBlock;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);
                binding.Converter = converter;
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
            }
        }

        public void TestSetBinding(string p_strControlName, DependencyProperty p_dependency
                , string p_strPath, string p_strFormat, System.Windows.Data.IValueConverter converter) {
            // ContentControl variant that takes both a converter and an optional
            // ContentStringFormat. A part that is not a ContentControl is skipped.
            ContentControl control = this.GetTemplateChild(p_strControlName) as ContentControl;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);
                binding.Converter = converter;
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
                if (p_strFormat != null) {
                    control.ContentStringFormat = p_strFormat;
                }
            }
        }
        public void TestPanelSetBinding(string p_strControlName, DependencyProperty p_dependency
                , string p_strPath, string p_strFormat, System.Windows.Data.IValueConverter converter) {
            // Grid variant, used for the group panels whose Visibility comes from a converter over
            // an item. A part that is not a Grid is skipped.
            Grid control = this.GetTemplateChild(p_strControlName) as Grid;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);

                binding.Converter = converter;
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
            }
        }
        #endregion
        /// <summary>
        /// 指定した項目の背景色を変更する
        /// </summary>
        /// <param name="_ChanegeList"></param>
        public void ColorChange(List<int> _ChanegeList, SolidColorBrush nColor, bool AllColor) {
            // Paints the background of the labels in the list, by code number. AllColor replaces
            // the list with 1 to 47. Codes 1 to 46 map to fixed part names, and a code without a
            // case, such as 47, is ignored.
            if (AllColor) {
                _ChanegeList = new List<int>();
                // i runs from 0 to 46, so 1 to 47 are added.
                for (int i = 0; i < 47; i++) {
                    _ChanegeList.Add(i + 1);
                }
            }
            for (int i = 0; i < _ChanegeList.Count; i++) {
                // Example: the list {16, 22} paints Sel01_1_01 and then Sel02_1_01. A duplicate
                // code paints the same label twice with the same brush.
                switch (_ChanegeList[i]) {
                    case 1: {
                            SelColorChange("Sel01_2_01", nColor);
                            break;
                        }
                    case 2: {
                            SelColorChange("Sel01_2_02", nColor);
                            break;
                        }
                    case 3: {
                            SelColorChange("Sel01_2_03_Time", nColor);
                            break;
                        }
                    case 4: {
                            SelColorChange("Sel01_3_01", nColor);
                            break;
                        }
                    case 5: {
                            SelColorChange("Sel01_3_02", nColor);
                            break;
                        }
                    case 6: {
                            SelColorChange("Sel01_3_03_Counter", nColor);
                            break;
                        }
                    case 7: {
                            SelColorChange("Sel01_4_01", nColor);
                            break;
                        }
                    case 8: {
                            SelColorChange("Sel01_4_02", nColor);
                            break;
                        }
                    case 9: {
                            SelColorChange("Sel01_5_01", nColor);
                            break;
                        }
                    case 10: {
                            SelColorChange("Sel01_5_02", nColor);
                            break;
                        }
                    case 11: {
                            SelColorChange("Sel01_5_03_Serial", nColor);
                            break;
                        }
                    case 12: {
                            SelColorChange("Sel01_6_01", nColor);
                            break;
                        }
                    case 13: {
                            SelColorChange("Sel01_6_02", nColor);
                            break;
                        }
                    case 14: {
                            SelColorChange("Sel01_6_03_value", nColor);
                            break;
                        }
                    case 15: {
                            SelColorChange("Sel01_6_04", nColor);
                            break;
                        }
                    case 16: {
                            SelColorChange("Sel01_1_01", nColor);
                            break;
                        }
                    case 17: {
                            SelColorChange("Sel01_9_01", nColor);
                            break;
                        }
                    case 18: {
                            SelColorChange("Sel01_9_03", nColor);
                            break;
                        }
                    case 19: {
                            SelColorChange("Sel01_9_02", nColor);
                            break;
                        }
                    case 20: {
                            SelColorChange("Sel01_7_01", nColor);
                            break;
                        }
                    case 21: {
                            SelColorChange("Sel01_8_01", nColor);
                            break;
                        }
                    case 22: {
                            SelColorChange("Sel02_1_01", nColor);
                            break;
                        }
                    case 23: {
                            SelColorChange("Sel02_1_02", nColor);
                            break;
                        }
                    case 24: {
                            SelColorChange("Sel02_1_03", nColor);
                            break;
                        }
                    case 25: {
                            SelColorChange("Sel02_2_02", nColor);
                            break;
                        }
                    case 26: {
                            SelColorChange("Sel02_2_03", nColor);
                            break;
                        }
                    case 27: {
                            SelColorChange("Sel02_2_01", nColor);
                            break;
                        }
                    case 28: {
                            SelColorChange("Sel02_3_05", nColor);
                            break;
                        }
                    case 29: {
                            SelColorChange("Sel02_3_01", nColor);
                            break;
                        }
                    case 30: {
                            SelColorChange("Sel02_3_02", nColor);
                            break;
                        }
                    case 31: {
                            SelColorChange("Sel02_3_03", nColor);
                            break;
                        }
                    case 32: {
                            SelColorChange("Sel03_1_01", nColor);
                            break;
                        }
                    case 33: {
                            SelColorChange("Sel03_2_01", nColor);
                            break;
                        }
                    case 34: {
                            SelColorChange("Sel03_2_02", nColor);
                            break;
                        }
                    case 35: {
                            SelColorChange("Sel03_3_01", nColor);
                            break;
                        }
                    case 36: {
                            SelColorChange("Sel03_9_01", nColor);
                            break;
                        }
                    case 37: {
                            SelColorChange("Sel03_9_03", nColor);
                            break;
                        }
                    case 38: {
                            SelColorChange("Sel03_9_02", nColor);
                            break;
                        }
                    case 39: {
                            SelColorChange("Sel03_8_01", nColor);
                            break;
                        }
                    case 40: {
                            SelColorChange("Sel03_8_02", nColor);
                            break;
                        }
                    case 41: {
                            SelColorChange("Sel03_4_01", nColor);
                            break;
                        }
                    case 42: {
                            SelColorChange("Sel03_5_01", nColor);
                            break;
                        }
                    case 43: {
                            SelColorChange("Sel03_6_01", nColor);
                            break;
                        }
                    case 44: {
                            SelColorChange("Sel03_6_02", nColor);
                            break;
                        }
                    case 45: {
                            SelColorChange("Sel03_7_01", nColor);
                            break;
                        }
                    case 46: {
                            SelColorChange("Sel04_0_01", nColor);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// A name that is absent or not a CtrlSelectLabel is skipped, so a wrong name in the table
        /// has no visible effect.
        /// </summary>
        private void SelColorChange(string SelName, SolidColorBrush brushes) {
            CtrlSelectLabel temp = this.GetTemplateChild(SelName) as CtrlSelectLabel;
            if (temp != null) {
                temp.Background = brushes;
            }
        }
        #region マウスクリック時処理

        /// <summary>
        /// Runs on MouseDown; only a pressed left button opens the picker.
        /// </summary>
        private void Sel01_1_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                // The record is found by _strProgramType and _nIndex, while the picture handlers
                // use the control's Name.
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow2 SUB = new SelItemWindow2(SelItemWindow.DispType.OnSelItem1, programData, this);
                SUB.ShowDialog();
                // A null NewselItem means nothing was chosen, and the record is left untouched. On
                // a pick, the item is stored first. OtherChange then resets the first-item borders
                // and adjusts dependent items based on the new nType. Serial_Barcode_ItemChange
                // retypes a serial-named item only after that, so OtherChange sees the type the
                // picker returned.
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnItem1 = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelItem1);
                    programData.selItemOnItem1 = Serial_Barcode_ItemChange(programData);

                    // Called last, after all dependent edits, so it sees the record in its final
                    // state.
                    MainWindow.undo_redo_setting();
                }
                SUB = null;

            }
        }
        /// <summary>
        /// ToolTip表示処理。タグの数値によって表示を変更する
        /// </summary>
        private void ToolTipOpening(object sender, RoutedEventArgs e) {
            //ToolTip表示
            ToolTip toolTip = (ToolTip)sender; //Eventを発生させたToolTipを取得
            // The tooltip's content must be a DockPanel whose Tag chooses the source. "1" and "2"
            // pick the on items, "3" and "4" pick the off items, and anything else picks none. The
            // panel is emptied first so that repeated openings do not stack text.
            DockPanel control = (DockPanel)toolTip.Content; //toolTipのコンテンツを取得
            //ToolTipに表示する様のTextBoxを作成

            control.Children.RemoveRange(0, control.Children.Count);

            // The two leading spaces serve both as padding and as the empty marker. If no memo is
            // appended, or the memo adds nothing, the text stays "  " and the tooltip is hidden.
            TextBlock WordBox = new TextBlock();
            WordBox.Text = "  ";

            // プログラムデータを特定する
            ProgramData programData;
            if (_strProgramType == "programOutData") {
                programData = MainWindow.m_CommonData.programOutData[_nIndex];
            } else {
                programData = MainWindow.m_CommonData.programFlgData[_nIndex];
            }
            switch (control.Tag.ToString()) {
                case "1":
                    WordBox.Text = WordBox.Text + programData.selItemOnItem1.signalitem.strMemo;
                    break;
                case "2":
                    WordBox.Text = WordBox.Text + programData.selItemOnItem2.signalitem.strMemo;
                    break;
                case "3":
                    WordBox.Text = WordBox.Text + programData.selItemOffItem1.signalitem.strMemo;
                    break;
                case "4":
                    WordBox.Text = WordBox.Text + programData.selItemOffItem2.signalitem.strMemo;
                    break;
                case "0":
                default:
                    break;
            }

            if (WordBox.Text == "  ") {
                toolTip.Visibility = Visibility.Hidden;
            } else {
                toolTip.Visibility = Visibility.Visible;
            }

            //コントローラーを作成
            StackPanel panel = new StackPanel();
            //コントローラーに先ほど作成したTextBoxを格納
            panel.Children.Add(WordBox);
            //ToolTipのコンテンツにコントローラーを登録
            control.Children.Add(panel);
            // Caps the panel height at the main window's current ActualHeight.
            control.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;
        }

        /// <summary>
        /// Empties the panel built on opening, so the next opening starts from a blank DockPanel.
        /// It then forces a full garbage collection on every close.
        /// </summary>
        private void ToolTip_Closed(object sender, RoutedEventArgs e) {
            DockPanel control = (DockPanel)((ToolTip)sender).Content;
            control.Children.RemoveRange(0, control.Children.Count);
            GC.Collect();
        }
        /// <summary>
        /// 「類種名称」部より「内容」を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sel01_1_02_MouseUp(object sender, MouseButtonEventArgs e) {
            // Edits selItemOnSwitch1. OtherChange and undo_redo_setting run only when a pick was
            // made.
            ProgramData programData;

            if (_strProgramType == "programOutData") {
                programData = MainWindow.m_CommonData.programOutData[_nIndex];
            } else {
                programData = MainWindow.m_CommonData.programFlgData[_nIndex];
            }

            SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelSwitch1, programData, _nIndex);
            SUB.ShowDialog();
            if (SUB.NewselItem != null) {
                // 選んだ項目を保存
                programData.selItemOnSwitch1 = SUB.NewselItem;

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OnSelSwitch1);
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// Edits selItemOffSwitch1. Unlike the on-side version, OtherChange and undo_redo_setting
        /// run even when nothing was picked.
        /// </summary>
        private void Sel03_1_02_MouseUp(object sender, MouseButtonEventArgs e) {
            ProgramData programData;

            if (_strProgramType == "programOutData") {
                programData = MainWindow.m_CommonData.programOutData[_nIndex];
            } else {
                programData = MainWindow.m_CommonData.programFlgData[_nIndex];
            }

            SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelSwitch1, programData, _nIndex);
            SUB.ShowDialog();
            if (SUB.NewselItem != null) {
                // 選んだ項目を保存
                programData.selItemOffSwitch1 = SUB.NewselItem;
            }

            // 他に影響が出る場合は実施
            this.OtherChange(SelItemWindow.DispType.OffSelSwitch1);
            MainWindow.undo_redo_setting();
        }
        /// <summary>
        /// Edits selItemOffSwitch2. Like the previous handler, it always runs OtherChange and
        /// undo_redo_setting after the dialog.
        /// </summary>
        private void Sel03_5_02_MouseUp(object sender, MouseButtonEventArgs e) {
            ProgramData programData;

            if (_strProgramType == "programOutData") {
                programData = MainWindow.m_CommonData.programOutData[_nIndex];
            } else {
                programData = MainWindow.m_CommonData.programFlgData[_nIndex];
            }

            SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelSwitch2, programData, _nIndex);
            SUB.ShowDialog();
            if (SUB.NewselItem != null) {
                // 選んだ項目を保存
                programData.selItemOffSwitch2 = SUB.NewselItem;
            }

            // 他に影響が出る場合は実施
            this.OtherChange(SelItemWindow.DispType.OffSelSwitch2);
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Casts selItemOnItem1.nData to BarcodeData before the dialog opens, so this label may
        /// only be clicked while the first item holds barcode data; otherwise the cast throws.
        /// </summary>
        private void Sel01_6_03_Value_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }
                BarcodeData barcodeData = (BarcodeData)programData.selItemOnItem1.nData;
                // Opens the barcode value picker. A pick replaces the whole first item.
                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelItemBarcode, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    SelectedItem selTemp = SUB.NewselItem;
                    // 選んだ項目を保存
                    programData.selItemOnItem1 = selTemp;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelSwitch1);
                    MainWindow.undo_redo_setting();
                }
                SUB = null;
                // Whether or not a pick was made, the four value-label border objects go back to
                // grey 200,200,200 with thickness 1.
                programData.Sel01_2_03_Time.BorderColor = new SolidColorBrush(Color.FromRgb(200,200,200));
                programData.Sel01_3_03_Counter.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel01_5_03_Serial.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel01_6_03_value.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                programData.Sel01_2_03_Time.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel01_3_03_Counter.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel01_5_03_Serial.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel01_6_03_value.BorderThick = new Thickness(1, 1, 1, 1);
            }
        }

        /// <summary>
        /// Match picker for the first item. A pick replaces selItemOnItem1 and is passed to
        /// OtherChange as OnSelSwitch1_Match.
        /// </summary>
        private void Sel01_6_04_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelSwitch1_Match, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnItem1 = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelSwitch1_Match);

                    MainWindow.undo_redo_setting();
                }
                SUB = null;

            }
        }
        /// <summary>
        /// Match picker for the second item. A pick replaces selItemOnItem2, and OtherChange runs
        /// with OnSelSwitch2_Match.
        /// </summary>
        private void Sel01_12_04_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelSwitch2_Match, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnItem2 = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelSwitch2_Match);

                    MainWindow.undo_redo_setting();
                }
                SUB = null;

            }
        }

        /// <summary>
        /// Edits selItemOnConnect. OtherChange and undo_redo_setting run only after a pick.
        /// </summary>
        private void Sel01_7_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelConnect, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnConnect = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelConnect);

                    MainWindow.undo_redo_setting();
                }
            }
        }
        /// <summary>
        /// Edits selItemOnItem2 through SelItemWindow2. The Sel01_8_01 and Sel01_12_01 borders are
        /// reset to grey with thickness 1 even when nothing was picked.
        /// </summary>
        private void Sel01_8_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow2 SUB = new SelItemWindow2(SelItemWindow.DispType.OnSelItem2, programData, this);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnItem2 = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelItem2);
                    MainWindow.undo_redo_setting();

                }
                programData.Sel01_8_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel01_12_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                programData.Sel01_8_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel01_12_01.BorderThick = new Thickness(1, 1, 1, 1);
            }
        }
        /// <summary>
        /// Copies the window's resources onto the picker before it is shown.
        /// </summary>
        private void Sel01_2_03_Value_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelItemvalue, programData, _nIndex);
                SUB.Resources = Window.GetWindow(this).Resources;
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    if (SUB.NewselItem.nType == 13 && Common.g_Func_Serial[Convert.ToInt32(programData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData == 3) {
                        SUB.NewselItem.nType = 15;
                    }

                    programData.selItemOnItem1 = SUB.NewselItem;

                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelItemvalue);
                    MainWindow.undo_redo_setting();

                }
            }
        }

        /// <summary>
        /// Edits selItemOnSituation. OtherChange can then turn type 1 off items into type 9 and
        /// reset the off times.
        /// </summary>
        private void Sel02_1_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelSituation, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnSituation = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelSituation);
                    MainWindow.undo_redo_setting();
                }
            }
        }
        /// <summary>
        /// Timer picker for the first condition row. The pick is stored only when it is not null.
        /// </summary>
        private void Sel02_1_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }
                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelTime, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnTime = SUB.NewselItem;
                    // 他に影響が出る場合は実施
                    this.OtherChange(SelItemWindow.DispType.OnSelTime);
                    MainWindow.undo_redo_setting();
                }
            }

        }
        /// <summary>
        /// Opens the calculator on the current dTime1, with 4 as the second argument. A non-null
        /// selItem is cast to ValueData_DirectOrHensu, so the calculator must return that type.
        /// </summary>
        private void Sel02_1_03_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                CalculatorWindow SUB = new CalculatorWindow(programData.dTime1, 4);
                SUB.ShowDialog();
                if (SUB.selItem != null) {
                    programData.dTime1 = (ValueData_DirectOrHensu)SUB.selItem;
                    MainWindow.undo_redo_setting();
                }
            }
        }
        /// <summary>
        /// OtherChange has no case for OnSelTime, so calling it before or after the store changes
        /// nothing in the record.
        /// </summary>
        private void Sel02_2_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelTime, programData, _nIndex);
                SUB.ShowDialog();
                this.OtherChange(SelItemWindow.DispType.OnSelTime);
                programData.selItemOnTime = SUB.NewselItem;
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// Same calculator pattern as above, applied to nCountNum with 5 as the second argument.
        /// </summary>
        private void Sel02_3_05_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }
                CalculatorWindow SUB = new CalculatorWindow(programData.nCountNum, 5);
                SUB.ShowDialog();
                if (SUB.selItem != null) {
                    programData.nCountNum = (ValueData_DirectOrHensu)SUB.selItem;
                    MainWindow.undo_redo_setting();
                }
            }
        }
        /// <summary>
        /// Stores selItemOnTime after ShowDialog, whatever the picker returned, and then calls
        /// OtherChange with OnSelTime.
        /// </summary>
        private void Sel02_3_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelTime, programData, _nIndex);
                SUB.ShowDialog();
                programData.selItemOnTime = SUB.NewselItem;
                this.OtherChange(SelItemWindow.DispType.OnSelTime);
                MainWindow.undo_redo_setting();
            }

        }
        /// <summary>
        /// Edits selItemOffItem1 through SelItemWindow_off. OtherChange for OffSelItem1 and
        /// undo_redo_setting run even without a pick, so the borders are reset on every click.
        /// </summary>
        private void Sel03_1_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow_off SUB = new SelItemWindow_off(SelItemWindow.DispType.OffSelItem1, programData, this);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffItem1 = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OffSelItem1);
                MainWindow.undo_redo_setting();

            }
        }
        /// <summary>
        /// dTime2 uses the calculator with 6 as the second argument, the same as dTime3.
        /// </summary>
        private void Sel03_2_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }
                CalculatorWindow SUB = new CalculatorWindow(programData.dTime2, 6);
                SUB.ShowDialog();
                if (SUB.selItem != null) {
                    programData.dTime2 = (ValueData_DirectOrHensu)SUB.selItem;
                    MainWindow.undo_redo_setting();
                }
            }
        }
        /// <summary>
        /// Edits selItemOffConnect. OtherChange and undo_redo_setting run even without a pick.
        /// </summary>
        private void Sel03_4_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelConnect, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffConnect = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OffSelConnect);
                MainWindow.undo_redo_setting();

            }
        }
        /// <summary>
        /// Writes into selItemOffItem1 but passes OnSelSwitch1_Match to OtherChange, which has no
        /// case for that value.
        /// </summary>
        private void Sel03_10_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelSwitch1_Match, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffItem1 = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OnSelSwitch1_Match);
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// Writes into selItemOffItem2 and passes OffSelSwitch1_Match to OtherChange, which has no
        /// case for that value.
        /// </summary>
        private void Sel03_11_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelSwitch2_Match, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffItem2 = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OffSelSwitch1_Match);
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// Edits selItemOffItem2. It then resets six second-off-item borders to grey with thickness
        /// 1, whether or not a pick was made.
        /// </summary>
        private void Sel03_5_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow_off SUB = new SelItemWindow_off(SelItemWindow.DispType.OffSelItem2, programData, this);

                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffItem2 = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OffSelItem2);
                programData.Sel03_5_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel03_6_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel03_7_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel03_12_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel03_11_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                programData.Sel03_14_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                programData.Sel03_5_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel03_6_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel03_7_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel03_12_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel03_11_01.BorderThick = new Thickness(1, 1, 1, 1);
                programData.Sel03_14_01.BorderThick = new Thickness(1, 1, 1, 1);
                MainWindow.undo_redo_setting();

            }
        }
        /// <summary>
        /// Writes the match pick into selItemOffItem1, and always runs OtherChange and
        /// undo_redo_setting.
        /// </summary>
        private void Sel03_9_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OffSelSwitch1_Match, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOffItem1 = SUB.NewselItem;
                }

                // 他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.OffSelSwitch1_Match);
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Same calculator pattern as dTime2, applied to dTime3.
        /// </summary>
        private void Sel03_6_02_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }
                CalculatorWindow SUB = new CalculatorWindow(programData.dTime3, 6);
                SUB.ShowDialog();
                if (SUB.selItem != null) {
                    programData.dTime3 = (ValueData_DirectOrHensu)SUB.selItem;
                    MainWindow.undo_redo_setting();
                }

            }
        }
        /// <summary>
        /// Edits selItemOnOffPattern. OtherChange has no case for SelOnOffPettern, so only the
        /// stored pick and the undo call have an effect.
        /// </summary>
        private void Sel04_0_01_MouseDown(object sender, MouseButtonEventArgs e) {
            // 左クリックを確認
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
                ProgramData programData;

                if (_strProgramType == "programOutData") {
                    programData = MainWindow.m_CommonData.programOutData[_nIndex];
                } else {
                    programData = MainWindow.m_CommonData.programFlgData[_nIndex];
                }

                SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.SelOnOffPettern, programData, _nIndex);
                SUB.ShowDialog();
                if (SUB.NewselItem != null) {
                    // 選んだ項目を保存
                    programData.selItemOnOffPattern = SUB.NewselItem;
                }
                // オンオフパターン特化で他に影響が出る場合は実施
                this.OtherChange(SelItemWindow.DispType.SelOnOffPettern);
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// オブジェクトのバインド
        /// </summary>
        /// <param name="p_strControlName"></param>
        /// <param name="p_dependency"></param>
        /// <param name="p_strPath"></param>
        /// <param name="p_strFormat"></param>
        public void ObjectSetBinding(string p_strControlName, DependencyProperty p_dependency
                , string p_strPath, string p_strFormat, System.Windows.Data.IValueConverter converter) {
            // DragBorder variant, used for the DragBord visibility and background bindings. Any
            // other element type is skipped.
            DragBorder control = this.GetTemplateChild(p_strControlName) as DragBorder;
            if (control != null) {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                binding.Path = new PropertyPath(p_strPath);
                binding.Converter = converter;
                BindingOperations.SetBinding(control,
                                             p_dependency,
                                             binding);
            }
        }

        #endregion
        /// <summary>
        /// 制御信号、フラグ信号のチェック時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckOut_Click(object sender, RoutedEventArgs e) {
            // Only calls undo_redo_setting. The new checked state travels through the IsChecked
            // binding.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 項目の入力形式によって「条件が設定されているか」の判定の変更する
        /// </summary>
        private void OtherChange(SelItemWindow.DispType nPlaceNo) {
            // Only OnSelItem1, OnSelSituation, OffSelItem1 and OffSelItem2 have cases here. Every
            // other DispType falls to default and leaves the record unchanged.
            ProgramData programData;

            if (_strProgramType == "programOutData") {
                programData = MainWindow.m_CommonData.programOutData[_nIndex];
            } else {
                programData = MainWindow.m_CommonData.programFlgData[_nIndex];
            }
            switch ((int)nPlaceNo) {
                //類種
                case (int)SelItemWindow.DispType.OnSelItem1: {
                        #region  //類種による、項目毎設定枠色を消去
                        // Resets every first-item name border to grey 200,200,200 and thickness 1
                        // before the type rules below run.
                        programData.Sel01_1_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_2_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_3_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_4_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_5_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_6_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_9_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_11_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel01_10_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                        programData.Sel01_1_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_2_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_3_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_4_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_5_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_6_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_9_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_11_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel01_10_01.BorderThick = new Thickness(1, 1, 1, 1);
                        #endregion

                        #region  //類種の値によって、可変項目値設定
                        // When the first item's nType is 10, 11, 12, 13, 14, 15 or 22, the
                        // situation, on-connect and second item are replaced with new items of
                        // type 0. This clears the parts that those types do not use.
                        if (programData.selItemOnItem1.nType == 15 ||  //バーコード決定
                            programData.selItemOnItem1.nType == 10 ||  //　ゲートタイマー状態
                            programData.selItemOnItem1.nType == 13 ||   //　一致シリアル
                            programData.selItemOnItem1.nType == 11 ||   //　ゲートタイマー完了
                            programData.selItemOnItem1.nType == 14 ||   //　一致バーコード
                            programData.selItemOnItem1.nType == 22 ||   //　制御ボタン
                            programData.selItemOnItem1.nType == 12) {   //　制御シリアルロード決定

                            SelectedItem temp = new SelectedItem();
                            temp.nType = 0;
                            programData.selItemOnSituation = temp;

                            SelectedItem temp2 = new SelectedItem();
                            temp2.nType = 0;
                            programData.selItemOnConnect = temp2;

                            SelectedItem temp3 = new SelectedItem();
                            temp3.nType = 0;
                            temp3.nID = 0;
                            temp3.nData = 0;
                            // The cleared second item also gets nID 0 and nData set to the integer
                            // 0. Code that reads nData cannot assume it holds ValueData or
                            // BarcodeData.
                            programData.selItemOnItem2 = temp3;
                        }
                        #endregion
                        #region  //出力は「類種」が定信号であるときオフタイミング制御に特化
                        // 定信号である
                        if (programData.selItemOnItem1.nType == 21) {
                            // 出力オフがない場合
                            if (programData.selItemOffItem1.nType == 16) {
                                // When the first item is type 21, an off item of type 16 becomes
                                // type 1, ID 1, data 2, with the name strName[0] of
                                // m_CommonData.selItemOffItem1[1]. The checks after it turn any
                                // type 1 off item into type 9, ID 1, so a 16 passes through 1 and
                                // ends as 9.
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 1;
                                Temp.nID = 1;
                                Temp.nData = 2;
                                SignalItem Sig = new SignalItem();
                                Sig.strName = MainWindow.m_CommonData.selItemOffItem1[1].strName[0];
                                Temp.signalitem = Sig;
                                programData.selItemOffItem1 = Temp;
                            }
                            // 出力オフがない場合
                            if (programData.selItemOffItem2.nType == 16) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 1;
                                Temp.nID = 1;
                                Temp.nData = 2;
                                SignalItem Sig = new SignalItem();
                                Sig.strName = MainWindow.m_CommonData.selItemOffItem1[1].strName[0];
                                Temp.signalitem = Sig;
                                programData.selItemOffItem2 = Temp;
                            }

                            if (programData.selItemOnItem1.nType == 21 &&
                                programData.selItemOffItem1.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 9;
                                Temp.nID = 1;
                                programData.selItemOffItem1 = Temp;
                            }
                            if (programData.selItemOnItem1.nType == 21 &&
                                programData.selItemOffItem2.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 9;
                                Temp.nID = 1;
                                programData.selItemOffItem2 = Temp;
                            }

                        }
                        #endregion

                        #region  //出力は「類種」が定バーコードであるときジャーナル排他に特化
                        // When the first item is type 31, an off item of type 1 becomes type 9, ID
                        // 1.
                        if (programData.selItemOnItem1.nType == 31) {
                            if (programData.selItemOnItem1.nType == 31 &&
                                programData.selItemOffItem1.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 9;
                                Temp.nID = 1;
                                programData.selItemOffItem1 = Temp;
                            }
                            if (programData.selItemOnItem1.nType == 31 &&
                                programData.selItemOffItem2.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 9;
                                Temp.nID = 1;
                                programData.selItemOffItem2 = Temp;
                            }

                        }
                        #endregion

                        #region  //[類種名称2]かつ類種名称2が定信号以外であれば、備考を出力有効化

                        // An off item of type 17 becomes type 9, ID 1, unless the first item is
                        // 13, 18, 19 or 20.
                        if (programData.selItemOnItem1.nType != 13 &&           //一致シリアル
                            programData.selItemOnItem1.nType != 18 &&           //一致バーコード
                            programData.selItemOnItem1.nType != 20 && //定シリアル
                            programData.selItemOnItem1.nType != 19 && //定バーコード

                            programData.selItemOffItem1.nType == 17) {       //バーコードをIDの取り消しに
                            SelectedItem Temp = new SelectedItem();
                            Temp.nType = 9;
                            Temp.nID = 1;
                            programData.selItemOffItem1 = Temp;
                        }
                        if (programData.selItemOnItem1.nType != 13 &&           //一致シリアル
                            programData.selItemOnItem1.nType != 18 &&           //一致バーコード
                            programData.selItemOnItem1.nType != 20 && //定シリアル
                            programData.selItemOnItem1.nType != 19 && //定バーコード
                            programData.selItemOffItem2.nType == 17) {       //バーコードをIDの取り消しに
                            SelectedItem Temp = new SelectedItem();
                            Temp.nType = 9;
                            Temp.nID = 1;
                            programData.selItemOffItem2 = Temp;
                        }
                        #endregion

                        #region  //[出力：オフパターン] がイベント終了：非同期：（ゲートタイマー） の場合、の場合の[類種名称]の「繋」を削除に特定
                        // (バーコード：ID：取り消し)である場合、且つ繋が非同期ならpgIDによる非同期とする
                        if (programData.selItemOffItem1.nType == 9 ||
                            programData.selItemOffItem1.nType == 10 ||
                            programData.selItemOffItem1.nType == 11 ||
                            programData.selItemOffItem2.nType == 9 ||
                            programData.selItemOffItem2.nType == 10 ||
                            programData.selItemOffItem2.nType == 11) {
                            // If any off item is 9, 10 or 11, an off-connect of type 1 is cleared
                            // to a new type 0 item. This check is repeated after the type 16 step
                            // below, because that step can itself produce a 9.
                            if (programData.selItemOffConnect.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 0;
                                programData.selItemOffConnect = Temp;
                            }

                        }
                        #endregion

                        #region  //類種名称一致信号 or　類種名称2一致信号の「（バーコードの取り消し)」を削除に決定

                        // Any remaining off item of type 16 becomes type 9, ID 1, unless the first
                        // item is 15. With a type 21 first item no 16 is left at this point, so
                        // this step matters for other types.
                        if (programData.selItemOnItem1.nType != 15 &&
                            programData.selItemOffItem1.nType == 16) {
                            SelectedItem Temp = new SelectedItem();
                            Temp.nType = 9;
                            Temp.nID = 1;
                            programData.selItemOffItem1 = Temp;
                        }
                        if (programData.selItemOnItem1.nType != 15 &&
                            programData.selItemOffItem2.nType == 16) {
                            SelectedItem Temp = new SelectedItem();
                            Temp.nType = 9;
                            Temp.nID = 1;
                            programData.selItemOffItem2 = Temp;
                        }

                        if (programData.selItemOffItem1.nType == 9 ||
                            programData.selItemOffItem1.nType == 10 ||
                            programData.selItemOffItem1.nType == 11 ||
                            programData.selItemOffItem2.nType == 9 ||
                            programData.selItemOffItem2.nType == 10 ||
                            programData.selItemOffItem2.nType == 11) {
                            if (programData.selItemOffConnect.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 0;
                                programData.selItemOffConnect = Temp;
                            }

                        }

                        #endregion
                        break;
                    }
                    //時刻的条件
                case (int)SelItemWindow.DispType.OnSelSituation: {
                        //「時刻的条件」によってオフ立の条件時間を１or０に切換
                        if (programData.selItemOnSituation.nType == 2) {
                            // With situation type 2, an off item of type 1 becomes type 9, ID 1.
                            // dTime2 belongs to the first off item and dTime3 to the second.
                            if (programData.selItemOffItem1.nType == 1) {
                                SelectedItem temp = new SelectedItem();
                                temp.nType = 9;
                                temp.nID = 1;
                                programData.selItemOffItem1 = temp;

                                // A time outside Common.D_MIN_OFFTIME to D_MAX_OFFTIME, bounds
                                // included, is reset to 1. A value inside the range is kept.
                                if (!(Common.D_MIN_OFFTIME <= programData.dTime2.Value && programData.dTime2.Value <= Common.D_MAX_OFFTIME)) {  //入力値外ならば
                                    programData.dTime2.Value = 1;
                                }
                            }
                            if (programData.selItemOffItem2.nType == 1) {
                                SelectedItem temp = new SelectedItem();
                                temp.nType = 9;
                                temp.nID = 1;
                                programData.selItemOffItem2 = temp;

                                if (!(Common.D_MIN_OFFTIME <= programData.dTime3.Value && programData.dTime3.Value <= Common.D_MAX_OFFTIME)) {  //入力値外ならば
                                    programData.dTime3.Value = 1;
                                }
                            }
                        }

                        #region  //[類種名称]の「繋」を削除に特定
                        // (バーコード：ID：取り消し)である場合、且つ繋が非同期ならpgIDによる非同期とする
                        if (programData.selItemOffItem1.nType == 9 ||
                            programData.selItemOffItem1.nType == 10 ||
                            programData.selItemOffItem1.nType == 11 ||
                            programData.selItemOffItem2.nType == 9 ||
                            programData.selItemOffItem2.nType == 10 ||
                            programData.selItemOffItem2.nType == 11) {
                            // Same connect rule as in the first-item case. Once an off item is 9,
                            // 10 or 11, a type 1 off-connect is reset to type 0.
                            if (programData.selItemOffConnect.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 0;
                                programData.selItemOffConnect = Temp;
                            }

                        }
                        #endregion
                        break;
                    }
                    //時間条件設定枠色　測定始め
                case (int)SelItemWindow.DispType.OffSelItem1: {
                        #region  //類種による、項目毎設定枠色を消去
                        // Resets the first-off-item name borders to grey with thickness 1, the
                        // counterpart of the on-side reset.
                        programData.Sel03_1_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_2_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_3_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_9_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_10_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_13_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                        programData.Sel03_8_01.BorderColor = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                        programData.Sel03_1_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_2_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_3_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_9_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_10_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_13_01.BorderThick = new Thickness(1, 1, 1, 1);
                        programData.Sel03_8_01.BorderThick = new Thickness(1, 1, 1, 1);
                        #endregion

                        #region  //[出力：オフパターン] がイベント終了：非同期：（ゲートタイマー） の場合、の場合の[類種名称]の「繋」を削除に特定
                        // (バーコード：ID：取り消し)である場合、且つ繋が非同期ならpgIDによる非同期とする
                        if (programData.selItemOffItem1.nType == 9 ||
                            programData.selItemOffItem1.nType == 10 ||
                            programData.selItemOffItem1.nType == 11) {
                            // Here only the first off item is checked against 9, 10 and 11 before
                            // the off-connect is cleared.
                            if (programData.selItemOffConnect.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 0;
                                programData.selItemOffConnect = Temp;
                            }

                        }

                        #endregion

                        #region  //[類種の出力]がバーコードを制御する＋[バーコード状態]が決定した時[（出力一致信号） ]バーコードの取り消しに

                        // An off item of type 16 with a type 21 first item replaces the first item
                        // with type 15, ID 1 and new BarcodeData, so the on side follows the off
                        // choice.
                        if (programData.selItemOffItem1.nType == 16 && programData.selItemOnItem1.nType == 21) {
                            SelectedItem temp = new SelectedItem();
                            temp.nType = 15;
                            temp.nID = 1;
                            temp.nData = new BarcodeData();
                            programData.selItemOnItem1 = temp;
                        }

                        #endregion
                        break;
                    }
                    //時間条件設定枠色　測定終わり
                case (int)SelItemWindow.DispType.OffSelItem2: {
                        #region  //オフ時オフ条件２が（ゲートタイマー）の場合、繋を削除
                        // Only the second off item is checked here before the off-connect is
                        // cleared.
                        if (programData.selItemOffItem2.nType == 9 ||
                            programData.selItemOffItem2.nType == 10 ||
                            programData.selItemOffItem2.nType == 11) {
                            if (programData.selItemOffConnect.nType == 1) {
                                SelectedItem Temp = new SelectedItem();
                                Temp.nType = 0;
                                programData.selItemOffConnect = Temp;
                            }

                        }
                        #endregion

                        #region  //[類種の出力]がバーコードを制御する＋[バーコード状態]が決定した時[（出力一致信号） ]バーコードの取り消しに

                        // Same rule as for the first off item: a type 16 second off item with a
                        // type 21 first item makes the first item type 15 with new BarcodeData.
                        if (programData.selItemOffItem2.nType == 16 && programData.selItemOnItem1.nType == 21) {
                            SelectedItem temp = new SelectedItem();
                            temp.nType = 15;
                            temp.nID = 1;
                            temp.nData = new BarcodeData();
                            programData.selItemOnItem1 = temp;
                        }

                        #endregion
                        break;
                    }

                default:
                    break;
            }

        }
    }
}
