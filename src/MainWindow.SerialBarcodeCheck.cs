/*
 * Validates the window's settings before they are used, reading the configuration held in the
 * static Common class and checking it against fixed ranges, against what a controller whose
 * g_CTVer[0] is below 1.2 supports, and against other settings. Every method returns false if any
 * of its checks fails. Except for Free_Check_Undo, each one first switches off error entries it
 * owns, then for each failure adds a G_Err_Func_Err_Class holding a resource-built message to the
 * entry's err list and switches the entry on. The methods never call one another; they share only
 * Common's state, and Barcode_Check also reads serial settings.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Automation;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using System.Resources;
using System.Linq;
using System.Windows.Documents;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Checks the button sequence of every enabled free line and returns false if any line
        /// breaks a rule, recording no error messages. A line fails when it has no executable
        /// button, when a STRINGS-kind button is later followed by a data or CTRL button of another
        /// kind, when two CTRL buttons of different kinds have no operator between them, when an
        /// operator is followed by too many DATA buttons, or when its first STRINGS-kind button is
        /// DATA or DATAANDSER rather than CTRL. Failures do not stop the scan, except one CTRL case
        /// that returns at once.
        /// </summary>
        public bool Free_Check_Undo()
        {
            // Starts true and is only ever set to false, so one failing line makes the whole
            // result false while later lines are still scanned.
            bool ret = true;
            // Becomes true at the first STRINGS-kind DATA, DATAANDSER or CTRL button of a line;
            // from then on any such button of another kind fails the line.
            bool IsWords = false;
            bool IsExe = false;
            // Records which tag the first STRINGS-kind button had: 1 for DATA, 2 for DATAANDSER, 3
            // for CTRL, 0 when there is none. Only the first is kept, because each case writes it
            // only while it is still 0.
            int ope_symbol = 0;
            // Operator tags already checked. It is declared outside the line loop, so each
            // operator tag is checked only at its first occurrence across all lines, and repeats
            // on later lines are skipped.
            List<int> ListIsTag = new List<int>();
            // The value 4 means no CTRL button has been seen yet on this line. It keeps the
            // operator-mixing check (Tag_kind != pre_op) from running on the first CTRL.
            int pre_op = 4;  //数値前の演算子情報を格納する

            // Per-line state is reset at the top of each pass; ListIsTag is not.
            for (int i = 0; i < Common.Free_NUM; i++)
            {
                IsWords = false;
                IsExe = false;
                ope_symbol = 0;
                pre_op = 4;  //初期化

                // Lines whose EneDisa is not 1 are skipped entirely and cannot make the result
                // false.
                if (Common.g_Func_Free[i].EneDisa == 1)
                {
                    for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
                    {
                        // Only buttons other than "-", "↲", "(" and ")" count as executable. A
                        // line made only of those fails the IsExe check after the loop.
                        if (Common.g_Func_Free[i].Btn[j].Name != "-" && Common.g_Func_Free[i].Btn[j].Name != "↲" && Common.g_Func_Free[i].Btn[j].Name != "(" && Common.g_Func_Free[i].Btn[j].Name != ")")
                        {
                            IsExe = true;
                        }

                        // Tag selects the button's role: line feed, data, data with SER or CTRL;
                        // any other tag falls to the default branch and is handled as an operator.
                        switch (Common.g_Func_Free[i].Btn[j].Tag)
                        {
                            case CommonData.FREE_LF:
                                break;
                            case CommonData.FREE_DATA:
                                // Example: a STRINGS-kind DATA button appearing before any other
                                // STRINGS-kind button sets IsWords and ope_symbol 1; no later
                                // button can change ope_symbol, so that line fails after the loop
                                // whatever follows.
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    IsWords = true;
                                    if (ope_symbol == 0)
                                    {
                                        //符号なし
                                        ope_symbol = 1;
                                    }

                                }

                                // This test runs after IsWords is set, so the STRINGS button
                                // itself never trips it; only a later non-STRINGS data or CTRL
                                // button does.
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind != (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    if (IsWords == true)
                                        ret = false;
                                }
                                break;
                            // Same rules as FREE_DATA, except that a first STRINGS button here
                            // sets ope_symbol to 2, which also fails the line after the loop.
                            case CommonData.FREE_DATAANDSER:
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    IsWords = true;
                                    if (ope_symbol == 0)
                                    {
                                        //符号なし
                                        ope_symbol = 2;
                                    }
                                }
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind != (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    if (IsWords == true)
                                        ret = false;
                                }
                                break;
                            // CTRL is the only tag whose first STRINGS occurrence (ope_symbol 3)
                            // is accepted at the end of the line.
                            case CommonData.FREE_CTRL:
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    IsWords = true;
                                    if (ope_symbol == 0)
                                    {
                                        //符号なし
                                        ope_symbol = 3;
                                    }
                                }

                                if (Common.g_Func_Free[i].Btn[j].Tag_kind != (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                {
                                    if (IsWords == true)
                                    {
                                        ret = false;
                                    }
                                }

                                //前回と種類が変わった場合は、間に演算子があるかを確認
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind != pre_op && pre_op != 4)
                                {
                                    // When the current CTRL is of STRINGS kind, this break leaves
                                    // the whole switch, so pre_op below is not updated and keeps
                                    // the previous CTRL's kind.
                                    if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS)
                                    {
                                        break;
                                    }

                                    bool IsOpe = false;
                                    // Walks back from the button before this one until it reaches
                                    // the previous CTRL button, which exists because pre_op is no
                                    // longer 4. Any button between them with Tag 10 or more counts
                                    // as an operator. Example: CTRL(STRINGS_1), DATA,
                                    // CTRL(STRINGS_2) with no such button between fails; with an
                                    // operator button between them it passes.
                                    for (int back = j - 1; Common.g_Func_Free[i].Btn[back].Tag != CommonData.FREE_CTRL; back--)
                                    {
                                        if (Common.g_Func_Free[i].Btn[back].Tag >= 10)
                                        {
                                            IsOpe = true;
                                            break;
                                        }
                                    }

                                    if (IsOpe == false)
                                    {
                                        ret = false;
                                    }
                                }

                                // Stores this CTRL's kind for the comparison at the next CTRL; any
                                // kind other than STRINGS_1 or STRINGS_2 is stored as STRINGS.
                                if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_1)
                                {
                                    pre_op = (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_1;
                                }
                                else if (Common.g_Func_Free[i].Btn[j].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_2)
                                {
                                    pre_op = (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_2;
                                }
                                else
                                {
                                    pre_op = (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS;
                                }

                                break;

                            default:
                                //既に使用している演算子番号なら何もしない
                                if (ListIsTag.IndexOf(Common.g_Func_Free[i].Btn[j].Tag) != -1)
                                    break;

                                //新規の演算子なら演算子リストに追加してチェックに入る
                                ListIsTag.Add(Common.g_Func_Free[i].Btn[j].Tag);

                                {//チェック
                                    //初期化
                                    int pre_ope_N_Count = 0;
                                    bool IsOpe_N_Up = false;    //前の演算子がオペ符号の上付きならtrue
                                    bool IsOpe_N_Down = false;  //前の演算子がオペ符号の下付きならtrue
                                    bool IsEnd = false;
                                    // Scans forward from the operator up to the next operator
                                    // button or the end of the line, counting the DATA buttons
                                    // that belong to it; LF and DATAANDSER buttons neither count
                                    // nor end the range.
                                    for (int cnt = j + 1; cnt < Common.g_Func_Free[i].Btn.Count && IsEnd == false; cnt++)
                                    {
                                        switch (Common.g_Func_Free[i].Btn[cnt].Tag)
                                        {
                                            case CommonData.FREE_LF:
                                                break;
                                            case CommonData.FREE_DATAANDSER:
                                                break;
                                            case CommonData.FREE_DATA:  //
                                                // Example: operator, DATA, DATA, DATA gives counts
                                                // 1, 2, 3, and the third DATA fails the line because
                                                // 3 exceeds 2.
                                                pre_ope_N_Count++;  //条件回数加算
                                                if (pre_ope_N_Count > 2)  //一つの条件回数がMAX回数を超えた場合はエラー
                                                {
                                                    ret = false;
                                                }
                                                break;
                                            case CommonData.FREE_CTRL:  //
                                                // A CTRL of the same kind as the CTRL before it in
                                                // this range lowers the count by one, letting one
                                                // more DATA through. Example: operator, DATA,
                                                // CTRL(STRINGS_2), DATA, CTRL(STRINGS_2), DATA
                                                // counts 1, 2, then 1, 2 and passes; the first CTRL
                                                // leaves the count alone because no CTRL preceded
                                                // it.
                                                if (Common.g_Func_Free[i].Btn[cnt].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_2 && IsOpe_N_Up != false)
                                                {
                                                    //（２）を無効にして次に進む
                                                    pre_ope_N_Count--;
                                                }
                                                //区分けされていない場合はどちらでもない
                                                else if (Common.g_Func_Free[i].Btn[cnt].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_1)
                                                {
                                                    if (IsOpe_N_Down == true)
                                                    {
                                                        //（１）を無効にして次に進む
                                                        pre_ope_N_Count--;
                                                    }
                                                }

                                                // The flags are set after the decrement test, so
                                                // when the next CTRL is examined they describe the
                                                // CTRL before it.
                                                if (Common.g_Func_Free[i].Btn[cnt].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_2)
                                                {
                                                    IsOpe_N_Up = true;
                                                    IsOpe_N_Down = false;
                                                }
                                                else if (Common.g_Func_Free[i].Btn[cnt].Tag_kind == (int)G_FUNC_TAG_KIND.G_FUNC_STRINGS_1)
                                                {
                                                    IsOpe_N_Down = true;
                                                    IsOpe_N_Up = false;
                                                }
                                                else
                                                {
                                                    //さらに加算演算があった時点ですべて無効に
                                                    ret = false;
                                                    // This return ends the whole method at once, so
                                                    // lines after the current one are not checked.
                                                    return ret;
                                                }
                                                break;
                                            default:
                                                //次の演算符号が出てきた時点でチェック終了
                                                IsEnd = true;
                                                break;
                                        }
                                    }
                                }

                                break;
                        }

                    }
                    //実行するボタンが無い場合はエラー
                    if (IsExe == false)
                    {
                        ret = false;
                        IsExe = false;
                    }
                    //条件文だけがあった場合はエラー
                    if (ope_symbol == 1 || ope_symbol == 2)
                    {
                        ret = false;
                        ope_symbol = 0;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Validates the serial-port settings page. Twelve of its error entries are switched off
        /// first so flags from a previous run do not stay on, then its only rule is applied: mode
        /// index 1 needs g_CTVer[0] of at least 1.2. Example: version 1.1 with Mode_index 1 flags
        /// the SETMODE_TIME entry and returns false; version 1.2, or mode 0, returns true.
        /// </summary>
        private bool Serial_Set_Check()
        {
            bool ret = true;
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETASCII].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETTASK].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETBAUD].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETPARI].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETBIT].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETCR].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETRS232C].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETRS232C_SHAKE].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETRS232C_TIME].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETMODE_TIME].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETMODE_USB].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETMODE_NOISE].Set_Err_Message_Ene(false);


            if ((Common.g_CTVer[0] < 1.2) && (Common.g_Func_Serial_Set.Mode_index == 1))
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                // The message joins three resource strings around 「」 brackets; FindResource throws
                // if a key is not found in the window's resources.
                err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("連続データ受信モード").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                // The error object is appended to the entry's err list before the entry is
                // switched on.
                Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETMODE_TIME].err.Add(err);
                Common.g_Err_Func.g_Err_Func_Serial_Set.Err[(int)E_Err_Serial_Set.E_ERR_SETMODE_TIME].Set_Err_Message_Ene(true);

                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Validates each of the Common.Serial_NUM serial entries and files failures under that
        /// entry's own error group. Command checks run only in mode index 0, the start and end
        /// character checks run in every mode, and when g_CTVer[0] is below 1.2 a further set of
        /// range and feature checks runs regardless of mode. One entry can collect several messages
        /// in one call.
        /// </summary>
        private bool Serial_Check()
        {
            bool ret = true;

            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                // Nine of each entry's flags are switched off before the enable test, so for a
                // disabled entry those nine stay off after the call.
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_NONAME].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_EXEKIND].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_COMMAND].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[3].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP1].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP2].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP3].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_SER].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLEAR].Set_Err_Message_Ene(false);

                if (Common.g_Func_Serial[i].EneDisa == 1)
                {
                    // In mode 0 a signal and a command of 1 to 50 characters are required; the two
                    // length tests exclude each other, so at most one command message is added per
                    // entry.
                    if (Common.g_Func_Serial_Set.Mode_index == 0)
                    {
                        if (Common.g_Func_Serial[i].Send_Signal_Tag_kind == (int)G_SERIAL_SIGNAL.SENDSIGNAL_NONE)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SIGNAL;
                            err.Err_Messege = this.FindResource("信号未設定").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_EXEKIND].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_EXEKIND].Set_Err_Message_Ene(true);

                            ret = false;
                        }

                        // More than 50 characters fails; exactly 50 passes.
                        if (Common.g_Func_Serial[i].Send_Command_Data.Length > 50)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_COMMAND;
                            err.Err_Messege = this.FindResource("コマンド数超").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_COMMAND].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_COMMAND].Set_Err_Message_Ene(true);

                            ret = false;
                        }

                        if (Common.g_Func_Serial[i].Send_Command_Data.Length == 0)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                            err.Err_Messege = this.FindResource("コマンド未設定").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_COMMAND].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_COMMAND].Set_Err_Message_Ene(true);

                            ret = false;
                        }
                    }
                    //2020.01.29 check追加
                    if ((Common.g_Func_Serial[i].Cut_Start_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT) && (Common.g_Func_Serial[i].CountText.Length == 0))
                    {
                        Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                        err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                        err.Err_Messege = this.FindResource("開始位置").ToString() + this.FindResource("文字").ToString() + this.FindResource("未設定").ToString();

                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTSTART].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTSTART].Set_Err_Message_Ene(true);

                        ret = false;

                    }

                    // Same rule for the end side: E_CUT_CHARACTER_EXIT needs a non-empty EndChar,
                    // and the version check below can add a second CUTEND message.
                    if ((Common.g_Func_Serial[i].Cut_End_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT) && (Common.g_Func_Serial[i].EndChar.Length == 0))
                    {
                        Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                        err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                        err.Err_Messege = this.FindResource("終端文字").ToString() + this.FindResource("未設定").ToString();

                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTEND].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTEND].Set_Err_Message_Ene(true);

                        ret = false;

                    }

                    // Everything inside this block applies only when the controller version is
                    // below 1.2.
                    if (Common.g_CTVer[0] < 1.2)
                    {

                        // The two clip counts may sum to at most 51: 30 and 21 pass, 30 and 22
                        // give 52 and fail. The message is filed under CLIP1, while CLIP2 is
                        // switched on without a message of its own.
                        if ((Common.g_Func_Serial[i].Clip_Start + Common.g_Func_Serial[i].Clip_End) > 51)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CT_OFFWORK;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + this.FindResource("切り出し文字数が50以下になるように設定してください").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP1].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP1].Set_Err_Message_Ene(true);

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP2].Set_Err_Message_Ene(true);


                            ret = false;
                        }

                        // Each clip value must also lie in 1 to 100 on its own; a Clip_Start of 0
                        // fails here even though the sum test above passes.
                        if (Common.g_Func_Serial[i].Clip_Start < 1 || Common.g_Func_Serial[i].Clip_Start > 100)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CT_OFFWORK;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + this.FindResource("値が設定範囲外").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP1].err.Add(err);

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP1].Set_Err_Message_Ene(true);

                            ret = false;
                        }
                        // Same 1 to 100 range for Clip_End, filed under CLIP2, which may already
                        // be switched on by the sum test.
                        if (Common.g_Func_Serial[i].Clip_End < 1 || Common.g_Func_Serial[i].Clip_End > 100)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CT_OFFWORK;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + this.FindResource("値が設定範囲外").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP2].err.Add(err);

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP2].Set_Err_Message_Ene(true);

                            ret = false;
                        }
                        // RecNum's inclusive range comes from D_MIN_SERI_REC_NUM and
                        // D_MAX_SERI_REC_NUM, and its message is filed under CLIP3.
                        if (Common.g_Func_Serial[i].RecNum < Common.D_MIN_SERI_REC_NUM || Common.g_Func_Serial[i].RecNum > Common.D_MAX_SERI_REC_NUM)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CT_OFFWORK;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + this.FindResource("値が設定範囲外").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP3].err.Add(err);

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLIP3].Set_Err_Message_Ene(true);

                            ret = false;
                        }

                        //2020.01.29 check追加
                        if (Common.g_Func_Serial[i].Cut_Start_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("開始位置").ToString() + this.FindResource("文字").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTSTART].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTSTART].Set_Err_Message_Ene(true);

                            ret = false;
                        }

                        if (Common.g_Func_Serial[i].Cut_End_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("終端文字").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTEND].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CUTEND].Set_Err_Message_Ene(true);

                            ret = false;
                        }


                        // RecBaseData 3 is refused on these controllers; Barcode_Check requires
                        // this same value on the serial entry used by a CDATA write entry.
                        if (Common.g_Func_Serial[i].RecBaseData == 3)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SIGNAL;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("受信データ").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_SER].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_SER].Set_Err_Message_Ene(true);

                            ret = false;
                        }

                        // Any nonzero ClearData_Data.Tag_Kind fails on these controllers.
                        if (Common.g_Func_Serial[i].ClearData_Data.Tag_Kind != 0)
                        {
                            Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                            err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SIGNAL;
                            err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("最終受信データクリア").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLEAR].err.Add(err);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[(int)E_Err_Serial.E_ERR_SERIAL_CLEAR].Set_Err_Message_Ene(true);

                            ret = false;
                        }


                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Validates the barcode settings: each of the Common.Bar_NUM data rows, the timeout, the
        /// cut settings, a version-dependent option and the write entries. Row errors are filed
        /// under viewItems_barcode_lst[i].Err, the rest under g_Err_Func_Barcode or
        /// g_Err_Func_Barcode_Write. Only the row flags are switched off here before checking.
        /// </summary>
        private bool Barcode_Check()
        {
            bool ret = true;


            for (int i = 0; i < Common.Bar_NUM; i++)
            {
                Common.viewItems_barcode_lst[i].Err.Set_Err_Message_Ene(false);

                // More than 50 characters fails; exactly 50 passes. The length and character
                // errors can both be added to the same row.
                if (Common.g_Func_Barcode.Data[i].Barcode_Data.Length > 50)
                {
                    Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                    err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_NAMEOVER;
                    err.Err_Messege = this.FindResource("テキストが50文字以上").ToString();

                    Common.viewItems_barcode_lst[i].Err.err.Add(err);
                    Common.viewItems_barcode_lst[i].Err.Set_Err_Message_Ene(true);

                    ret = false;
                }

                // Empty text skips the character test, so an empty row passes both text checks.
                if (Common.g_Func_Barcode.Data[i].Barcode_Data.Length != 0)
                {
                    // The class admits every printable ASCII character from space to tilde,
                    // because the !-/ range covers the punctuation not listed one by one. Example:
                    // "AB-12 #3" passes, while text containing a tab or a non-ASCII letter fails.
                    Regex reg = new Regex(@"^[0-9a-zA-Z%#&'()=~|@`\{}:;.\\,\][><_ ^!-/+$*?]+$");
                    Boolean IsValidation = reg.IsMatch(Common.g_Func_Barcode.Data[i].Barcode_Data);

                    if (IsValidation == false)
                    {
                        Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                        err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CHAR;
                        err.Err_Messege = this.FindResource("使用できない文字が含まれている").ToString();

                        Common.viewItems_barcode_lst[i].Err.err.Add(err);
                        Common.viewItems_barcode_lst[i].Err.Set_Err_Message_Ene(true);

                        ret = false;
                    }
                }

                // For E_SERIAL_6 and E_SERIAL_7, Barcode_Data2 is converted with Convert.ToInt32
                // and added to Barcode_Data2_index2; the sum may be at most 50, so 40 and 10 pass
                // while 40 and 11 fail. Convert.ToInt32 throws if the value cannot be converted to
                // a number.
                if (Common.g_Func_Barcode.Data[i].Regex_Check == (int)E_SER_CUT.E_SERIAL_6 ||
                   Common.g_Func_Barcode.Data[i].Regex_Check == (int)E_SER_CUT.E_SERIAL_7)
                {
                    if (System.Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2) + Common.g_Func_Barcode.Data[i].Barcode_Data2_index2 > 50)
                    {
                        Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                        err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_NAMEOVER;
                        err.Err_Messege = this.FindResource("テキストが50文字以上").ToString();

                        Common.viewItems_barcode_lst[i].Err.err.Add(err);
                        Common.viewItems_barcode_lst[i].Err.Set_Err_Message_Ene(true);

                        ret = false;

                    }
                }

            }

            // The timeout bounds D_MIN_BAR_WAITTIME and D_MAX_BAR_WAITTIME are inclusive; a
            // failure is filed under the BARCODE_KEY entry.
            if (Common.g_Func_Barcode.Barcode_Timeout < Common.D_MIN_BAR_WAITTIME || Common.g_Func_Barcode.Barcode_Timeout > Common.D_MAX_BAR_WAITTIME)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_CT_OFFWORK;
                err.Err_Messege = this.FindResource("値が設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_KEY].err.Add(err);
                Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_KEY].Set_Err_Message_Ene(true);

                ret = false;

            }


            //2020.01.29 check追加
            for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
            {
                // CutDatas index 0 reports to the CUTSTART1 and CUTEND1 entries and every later
                // index to the CUTSTART2 and CUTEND2 entries, so from the third cut setting on,
                // messages share the second pair.
                if ((Common.g_Func_Barcode.CutDatas[i].Cut_Start_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT) && (Common.g_Func_Barcode.CutDatas[i].CountText.Length == 0))
                {
                    Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                    err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                    err.Err_Messege = this.FindResource("開始位置").ToString() + this.FindResource("文字").ToString() + this.FindResource("未設定").ToString();

                    if (i == 0)
                    {
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTSTART1].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTSTART1].Set_Err_Message_Ene(true);
                    }
                    else
                    {
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTSTART2].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTSTART2].Set_Err_Message_Ene(true);

                    }
                    ret = false;


                }

                // Same pairing for the end character: E_CUT_CHARACTER_EXIT needs a non-empty
                // EndChar.
                if ((Common.g_Func_Barcode.CutDatas[i].Cut_End_How == (int)E_CUT_CHARACTER.E_CUT_CHARACTER_EXIT) && (Common.g_Func_Barcode.CutDatas[i].EndChar.Length == 0))
                {
                    Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                    err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SET;
                    err.Err_Messege = this.FindResource("終端文字").ToString() + this.FindResource("未設定").ToString();

                    if (i == 0)
                    {
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTEND1].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTEND1].Set_Err_Message_Ene(true);
                    }
                    else
                    {
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTEND2].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_CUTEND2].Set_Err_Message_Ene(true);

                    }
                    ret = false;


                }

            }


            // On controllers below 1.2 KaigouCode must be 0; any other value fails.
            if (Common.g_CTVer[0] < 1.2)
            {
                if (Common.g_Func_Barcode.KaigouCode != 0)
                {
                    Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                    err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SIGNAL;
                    err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("終了コード").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();

                    Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_APPEND].err.Add(err);
                    Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)E_Err_Barcode.E_ERR_BARCODE_APPEND].Set_Err_Message_Ene(true);

                    ret = false;

                }

            }

            // For every write entry whose KindScan is CDATA, the serial entry selected by
            // SerialNum must have RecBaseData 3. SerialNum is used directly as an index into
            // g_Func_Serial, so an index outside it throws. Because Serial_Check refuses
            // RecBaseData 3 when g_CTVer[0] is below 1.2, a CDATA write entry cannot pass both
            // methods on such a controller.
            for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
            {
                if (Common.g_Func_Barcode.Write[i].KindScan == (int)SCAN_EVENT_22.CDATA)
                {
                    if (Common.g_Func_Serial[Common.g_Func_Barcode.Write[i].SerialNum].RecBaseData != 3)
                    {
                        // Besides its error entry, the tree node of the barcode write page is
                        // marked through Set_Err(1).
                        Common.cTreeViewDatas[(int)E_Kind_Tree_Ver.E_KT_FUNC_BARCODE_WRITE].Func_tree_childoren[(int)E_Kind_Tree_Ver_Ver4.E_KT_FUNC_BARCODE_WRITE_WRITE].Set_Err(1);

                        Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                        err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_SIGNAL;
                        err.Err_Messege = this.FindResource("文字変換のSERを設定してください").ToString();

                        Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i].err.Add(err);
                        Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i].Set_Err_Message_Ene(true);

                        ret = false;
                    }

                }


            }



            return ret;
        }

        /// <summary>
        /// Requires Common.g_Func_INIT.Data to lie in 0.1 to 100 inclusive: 0.1 and 100 pass, 0.05
        /// and 100.5 fail. The single entry is switched off first and switched on again only on
        /// failure.
        /// </summary>
        private bool INIT_Check()
        {

            bool ret = true;

            Common.g_Err_Func.g_Err_Func_INIT.Err[(int)E_Err_Init.E_ERR_INIT_VALUE].Set_Err_Message_Ene(false);

            if (Common.g_Func_INIT.Data < 0.1 || Common.g_Func_INIT.Data > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_INIT;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_INIT.Err[(int)E_Err_Init.E_ERR_INIT_VALUE].err.Add(err);
                Common.g_Err_Func.g_Err_Func_INIT.Err[(int)E_Err_Init.E_ERR_INIT_VALUE].Set_Err_Message_Ene(true);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Applies the same inclusive 0.1 to 100 range to the ON and OFF times of Data1, Data2 and
        /// Data3, giving six independent checks with one entry each. All six flags are switched off
        /// first, so only current failures stay on.
        /// </summary>
        private bool ONOFFroop_Check()
        {
            bool ret = true;

            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON1].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF1].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON2].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF2].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON3].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF3].Set_Err_Message_Ene(false);

            // Each failing time adds its own message to the matching ON or OFF entry; the checks
            // do not stop each other, so all six can fail in one call.
            if (Common.g_Func_ONOFFroop.Data1.ON_Time < 0.1 || Common.g_Func_ONOFFroop.Data1.ON_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON1].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON1].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_ONOFFroop.Data1.OFF_Time < 0.1 || Common.g_Func_ONOFFroop.Data1.OFF_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF1].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF1].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_ONOFFroop.Data2.ON_Time < 0.1 || Common.g_Func_ONOFFroop.Data2.ON_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON2].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON2].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_ONOFFroop.Data2.OFF_Time < 0.1 || Common.g_Func_ONOFFroop.Data2.OFF_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF2].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF2].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_ONOFFroop.Data3.ON_Time < 0.1 || Common.g_Func_ONOFFroop.Data3.ON_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON3].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_ON3].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_ONOFFroop.Data3.OFF_Time < 0.1 || Common.g_Func_ONOFFroop.Data3.OFF_Time > 100)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_ONOFFROOP;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF3].err.Add(err);
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[(int)E_Err_ONOFFroop.E_ERR_ONOFF_OFF3].Set_Err_Message_Ene(true);

                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Requires T1_Data and T2_Data to lie in 5 to 6000 inclusive, each reported on its own
        /// entry: 5 and 6000 pass, 4 and 6001 fail. Both flags are switched off before the checks.
        /// </summary>
        private bool HardTima_Check()
        {
            bool ret = true;

            Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T1].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T2].Set_Err_Message_Ene(false);

            if (Common.g_Func_Hardtima.T1_Data < 5 || Common.g_Func_Hardtima.T1_Data > 6000)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_HARDTIMA;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T1].err.Add(err);
                Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T1].Set_Err_Message_Ene(true);

                ret = false;
            }
            if (Common.g_Func_Hardtima.T2_Data < 5 || Common.g_Func_Hardtima.T2_Data > 6000)
            {
                Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class();

                err.Err_No = (int)Common.E_DIALOG_ERR.E_D_ERR_HARDTIMA;
                err.Err_Messege = this.FindResource("設定範囲外").ToString();

                Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T2].err.Add(err);
                Common.g_Err_Func.g_Err_Func_HardTima.Err[(int)E_Err_HardTima.E_ERR_HARDTIMA_T2].Set_Err_Message_Ene(true);

                ret = false;
            }



            return ret;
        }



    }
}
