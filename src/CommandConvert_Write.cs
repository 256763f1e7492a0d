/*
 * Builds fixed-width hexadecimal command strings for one ProgramData entry: the enable and pattern
 * flags, the ON condition, a state-transition step and the OFF condition. Each public builder
 * appends fields in a fixed order to a StringBuilder. Each condition slot goes to a per-type
 * switch that maps the editor's nType to a two-digit type code and a four-digit number. ONCommand
 * also returns a second string: when the first ON item is a special type, ONCommand_0KA fills it
 * with that item's detail record, and otherwise it is zero-filled. Zero-based IDs are written
 * one-based, and time values are multiplied by ten before hex encoding.
 */
using WelvaVia.UserControls;
using System;
using System.Text;

namespace WelvaVia
{
    public static class CommandConvert_Write
    {
        //プログラムの有効無効
        public static string EnabledCommand(ProgramData program)
        {
            // Enable is converted to an integer and followed by the pattern type, giving two
            // characters when both fit in one hex digit. X1 only sets a minimum width, so a
            // pattern type of 16 or more widens the result.
            StringBuilder sCmd = new StringBuilder();

            //プログラムの有効無効
            sCmd.Append(Convert.ToInt32(program.Enable).ToString("X1"));
            //パターン選択
            sCmd.Append(program.selItemOnOffPattern.nType.ToString("X1"));
            return sCmd.ToString();
        }


        //ONの条件設定命令
        public static string[] ONCommand(ProgramData program, int nNo, SelectItem[] SelectItem)
        {
            // Element 0 holds the condition line and element 1 the continuation record; both are
            // assigned on every path before returning.
            string[] cmd = new string[2];
            StringBuilder sCmd = new StringBuilder();
            StringBuilder sCmdCont = new StringBuilder();
            bool bSpecialFunction = false;

            // The first condition decides the layout: bSpecialFunction comes back true only for
            // item types 10, 11, 13 and 15.
            sCmd.Append(ONCommand_ONCondition(program.selItemOnItem1, nNo, out bSpecialFunction));

            if (bSpecialFunction)
            {
                // For a special item, the detail fields go to the continuation string. The line
                // gets eight zeros in place of the data digit, connector, second condition and
                // second digit. With the seven-character special segment, the line totals fifteen
                // characters, the same as the normal branch with single-digit fields.
                sCmdCont.Append(ONCommand_0KA(program.selItemOnItem1, SelectItem));
                sCmd.Append("00000000");
            }
            else
            {
                // Non-special items carry no detail record, so the continuation is 45 zero
                // characters.
                sCmdCont.Append("000000000000000000000000000000000000000000000");
                int i = 0;
                // int.TryParse sets i to 0 when nData's text is not an integer, so a missing or
                // non-numeric value encodes as 0. A value of 10 encodes as A.
                int.TryParse(program.selItemOnItem1.nData.ToString(), out i);
                sCmd.Append(i.ToString("X1"));
                //結合記号
                sCmd.Append(program.selItemOnConnect.nType.ToString("X1"));
                //2個目の条件項目
                sCmd.Append(ONCommand_ONCondition(program.selItemOnItem2, nNo, out bSpecialFunction));

                // The same variable i is reused; a failed parse here resets it to 0 rather than
                // keeping the first item's value.
                int.TryParse(program.selItemOnItem2.nData.ToString(), out i);
                sCmd.Append(i.ToString("X1"));
            }

            cmd[0] = sCmd.ToString();
            cmd[1] = sCmdCont.ToString();
            return cmd;
        }

        /// <summary>
        /// Single-string form used for logging: two segments from ONCommand_ONCondition_Log joined
        /// by the connector digit. It has no special-item branch and no continuation record.
        /// </summary>
        public static string ONCommand_Log(ProgramData program, SelectItem[] SelectItem)
        {
            StringBuilder sCmd = new StringBuilder();
            //１条件目
            sCmd.Append(ONCommand_ONCondition_Log(program.selItemOnItem1));

            //結合記号
            sCmd.Append(program.selItemOnConnect.nType.ToString("X1"));

            //2個目の条件項目
            sCmd.Append(ONCommand_ONCondition_Log(program.selItemOnItem2));

            return sCmd.ToString();
        }

        /// <summary>
        /// Multiplies by ten, truncates toward zero, then writes five hex digits: 1.5 gives 15,
        /// written 0000F. ONCommand_0KA uses it for the flag detail values.
        /// </summary>
        private static string TimeCommand(double _value)
        {
            return ((int)(_value * 10)).ToString("X5");
        }


        /// <summary>
        /// Four-digit form of TimeCommand for the state and OFF timing fields: 1.5 gives 000F.
        /// Values of 6553.6 or more need five digits and widen the field.
        /// </summary>
        private static string TimeCommand_Status(double _value)
        {
            return ((int)(_value * 10)).ToString("X4");
        }
        //状態移行命令
        public static string ONCommand_Joutai(ProgramData program, SelectItem[] selectItems)
        {
            // Writes the count value truncated to four hex digits, its type digit and its
            // one-based number. Next come two operator strings, looked up in selectItems by the
            // situation and time selections. Last comes dTime1 times ten with its type and
            // one-based number. Both nType values must be valid indexes into selectItems, or the
            // lookup throws.
            StringBuilder sCmd = new StringBuilder();

            //nCountNumの入力
            sCmd.Append(((int)program.nCountNum.Value).ToString("X4"));//直値

            //nCountNumの種別
            sCmd.Append(program.nCountNum.Type.ToString("X1"));
            //nCountNumの番号
            sCmd.Append((program.nCountNum.Id + 1).ToString("X3"));

            //nCountNum=nCountNum+dTime1の演算子
            sCmd.Append(selectItems[program.selItemOnSituation.nType].strCommand);

            //nCountNum＜dTime1の演算子
            sCmd.Append(selectItems[program.selItemOnTime.nType].strCommand);

            //dTime1の入力（直値のみ）
            sCmd.Append(TimeCommand_Status(program.dTime1.Value));

            //dTime1の入力種別
            sCmd.Append(program.dTime1.Type.ToString("X1"));
            //dTime1の番号
            sCmd.Append((program.dTime1.Id + 1).ToString("X3"));

            return sCmd.ToString();
        }

        //Offの条件命令
        public static string OFFCommand(ProgramData program)
        {
            // Two identical blocks joined by the connector digit. Each block holds an
            // OFFCommand_Condition segment, a data digit, then a four-digit time multiplied by ten
            // with its type digit and three-digit one-based number. dTime2 belongs to the first
            // item and dTime3 to the second.
            StringBuilder sCmd = new StringBuilder();

            //条件項目の記号
            sCmd.Append(OFFCommand_Condition(program.selItemOffItem1));

            //条件項目の番号
            int i = 0;
            // A non-numeric nData leaves i at 0.
            int.TryParse(program.selItemOffItem1.nData.ToString(), out i);
            sCmd.Append(i.ToString("X1"));

            //時間条件項目
            sCmd.Append(TimeCommand_Status(program.dTime2.Value));
            //dtime2の種別
            sCmd.Append(program.dTime2.Type.ToString("X1"));
            // Ids are stored zero-based, so Id 0 is written as 001.
            sCmd.Append((program.dTime2.Id + 1).ToString("X3"));

            //結合記号
            sCmd.Append(program.selItemOffConnect.nType.ToString("X1"));

            //条件項目の記号
            sCmd.Append(OFFCommand_Condition(program.selItemOffItem2));

            //条件項目の番号
            int.TryParse(program.selItemOffItem2.nData.ToString(), out i);
            sCmd.Append(i.ToString("X1"));

            //時間条件項目
            sCmd.Append(TimeCommand_Status(program.dTime3.Value));
            //dtime3の種別
            sCmd.Append(program.dTime3.Type.ToString("X1"));
            sCmd.Append((program.dTime3.Id + 1).ToString("X3"));

            return sCmd.ToString();
        }

        //ONの命令(一行に使用する命令の制御)
        public static string ONCommand_ONCondition(SelectedItem item, int nOutNo, out bool SpecialFunction)
        {
            // Maps the editor's nType to a device type code, which often differs from nType: case
            // 4 writes 06 and case 8 writes 04. A four-digit number follows. Items bound to a
            // numbered element write nID + 1, whole-group items write the fixed number 0001, and
            // unlisted types write six zeros.
            StringBuilder sCmd = new StringBuilder();
            // Set first so that every non-special case reports false to the caller.
            SpecialFunction = false;

            switch (item.nType)
            {
                case 0://指定なし
                    sCmd.Append(((int)0).ToString("X2"));//種別
                    sCmd.Append("0000");
                    break;
                case 1://0接点
                    sCmd.Append(((int)1).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//接点番号
                    break;
                case 2://a接点
                    sCmd.Append(((int)2).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));
                    break;
                case 3://b接点
                    sCmd.Append(((int)3).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));
                    break;
                case 4://RTC
                    sCmd.Append(((int)6).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//RTC番号
                    break;
                case 8://タイマー
                    sCmd.Append(((int)4).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//タイマー番号
                    break;
                // Type 22 carries the same timer label as type 8 but is written with code 1C
                // (decimal 28).
                case 22://タイマー
                    sCmd.Append(((int)28).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//タイマー番号
                    break;
                case 13://出力のパルス使用不可
                    sCmd.Append(((int)15).ToString("X2"));//種別
                    // These special types number the segment with the caller's nOutNo as given,
                    // not the item's nID + 1. Append(int) adds a literal 1 without hex formatting,
                    // making a seven-character segment. SpecialFunction then tells ONCommand to
                    // build the detail record with ONCommand_0KA.
                    sCmd.Append(nOutNo.ToString("X4"));
                    sCmd.Append(((int)1));
                    SpecialFunction = true;
                    break;
                case 11://フラグ使用上下パルス
                    sCmd.Append(((int)15).ToString("X2"));
                    sCmd.Append(nOutNo.ToString("X4"));
                    sCmd.Append(((int)1));
                    SpecialFunction = true;
                    break;
                case 10://メモリ使用上下パルス
                    sCmd.Append(((int)15).ToString("X2"));
                    sCmd.Append(nOutNo.ToString("X4"));
                    sCmd.Append(((int)1));
                    SpecialFunction = true;
                    break;
                case 12://カウンター
                    sCmd.Append(((int)7).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 9://0指定出力
                    sCmd.Append(((int)5).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 14://0指定フラグ
                    sCmd.Append(((int)14).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 15://バーコード判定
                    sCmd.Append(((int)15).ToString("X2"));//種別
                    // Unlike types 10, 11 and 13, type 15 numbers its segment from the item's own
                    // nID + 1.
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    sCmd.Append(((int)1));
                    SpecialFunction = true;
                    break;
                case 6://X入力
                    sCmd.Append(((int)11).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 7://Y出力
                    sCmd.Append(((int)12).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 17://FLAG出力
                    sCmd.Append(((int)23).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 16://FLAG入力
                    sCmd.Append(((int)22).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 18://H入力
                    sCmd.Append(((int)24).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 20://M入力
                    sCmd.Append(((int)26).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 19://L入力
                    sCmd.Append(((int)25).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 31://Q出力
                    sCmd.Append(((int)32).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 34://LINK出力
                    sCmd.Append(((int)35).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 21://H出力
                    sCmd.Append(((int)27).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 28://M出力
                    sCmd.Append(((int)29).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 35://X出力
                    sCmd.Append(((int)36).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 29://L出力
                    sCmd.Append(((int)30).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 30://Y入力
                    sCmd.Append(((int)31).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 32://X入力
                    sCmd.Append(((int)33).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 33://LINK入力
                    sCmd.Append(((int)34).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                default://それ以外
                    sCmd.Append("000000");
                    break;
            }

            return sCmd.ToString();
        }

        public static string ONCommand_ONCondition_Log(SelectedItem item)
        {
            // Same first-stage mapping as ONCommand_ONCondition, limited to the types the log form
            // accepts. FLAG types 16 and 17 write the number 0000 here instead of 0001. A second
            // switch then appends a type-dependent tail.
            StringBuilder sCmd = new StringBuilder();

            switch (item.nType)
            {
                case 0://指定なし
                    sCmd.Append(((int)0).ToString("X2"));//種別
                    sCmd.Append("0000");
                    break;
                case 1://0接点
                    sCmd.Append(((int)1).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//接点番号
                    break;
                case 2://a接点
                    sCmd.Append(((int)2).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));
                    break;
                case 3://b接点
                    sCmd.Append(((int)3).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));
                    break;
                case 4://RTC
                    sCmd.Append(((int)6).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//RTC番号
                    break;
                case 8://タイマー
                    sCmd.Append(((int)4).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//タイマー番号
                    break;
                case 12://カウンター
                    sCmd.Append(((int)7).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 9://0指定出力
                    sCmd.Append(((int)5).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//5指定出力
                    break;
                case 6://X入力
                    sCmd.Append(((int)11).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 7://Y出力
                    sCmd.Append(((int)12).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 17://FLAG出力
                    sCmd.Append(((int)23).ToString("X2"));//種別
                    sCmd.Append("0000");
                    break;
                case 16://FLAG入力
                    sCmd.Append(((int)22).ToString("X2"));//種別
                    sCmd.Append("0000");
                    break;
                default://それ以外
                    sCmd.Append("000000");
                    break;
            }

            // Listed simple types append their data digit followed by eight zeros. Type 16 appends
            // 0 and an embedded value reference, also nine characters when the digit fits in one.
            // Other types, such as 5 or 22, get no tail at all.
            switch (item.nType)
            {
                case 0://指定なし
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 17:
                    int i = 0;
                    //結合記号
                    int.TryParse(item.nData.ToString(), out i);
                    sCmd.Append(i.ToString("X1"));
                    sCmd.Append("00000000");

                    break;
                case 16:
                    sCmd.Append("0");
                    // For type 16, nData must hold a ValueData_DirectOrHensu; the cast throws
                    // InvalidCastException otherwise.
                    ValueData_DirectOrHensu tVariable =
                        (ValueData_DirectOrHensu)item.nData;
                    // The value times ten goes into four hex digits, then the type and one-based
                    // number. Value 2.5 with type 1 and Id 0 gives 0019, 1, 001.
                    sCmd.Append(((int)(tVariable.Value * 10)).ToString("X4"));
                    sCmd.Append(tVariable.Type.ToString("X1"));
                    sCmd.Append((tVariable.Id + 1).ToString("X3"));
                    break;
            }

            return sCmd.ToString();
        }

        public static string ONCommand_0KA(SelectedItem item, SelectItem[] selectItems)
        {
            // Builds the continuation record for a special ON item. Each case starts with a
            // two-digit type code and casts nData to the record type that case expects, so a
            // mismatched nData throws. Types without a case write only F.
            StringBuilder sCmd = new StringBuilder();

            switch (item.nType)
            {
                //0KA出力文字列
                case 13://0KA
                    sCmd.Append(((int)10).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//0KA出力番号
                    // Each operand is written as a sign digit, integer part, fraction part, digit
                    // count, type digit and one-based number.
                    ValueData strStrn2 = (ValueData)item.nData;
                    sCmd.Append(((int)strStrn2.Value1.Plus).ToString("X1"));//符号

                    // The value's text is split on the first element of D_DP. list[0] is the
                    // integer part and list[1], when present, the fraction.
                    string[] list = strStrn2.Value1.Value.ToString().Split(MainWindow.m_CommonData.D_DP[0]);
                    decimal dbl;
                    decimal.TryParse(strStrn2.Value1.Value.ToString().Split(MainWindow.m_CommonData.D_DP[0])[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dbl);

                    string s1 = "";
                    // Text containing E is in exponent notation. In that case the decimal parsed
                    // with the invariant culture supplies the plain digits, and they are kept as
                    // decimal characters padded to five rather than hex-encoded.
                    if (list[0].Contains("E"))
                    {
                        s1 = dbl.ToString().Trim('-').Substring(0,
                        dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) - 1);
                        s1 = s1.PadRight(5, '0');
                    }
                    else
                    {
                        // The sign travels in its own digit, so the integer part is written as its
                        // absolute value in five hex digits: -12 becomes 0000C.
                        s1 = Math.Abs(int.Parse(list[0])).ToString("X5");//表示した10進数を16進コードに変換。
                    }
                    string s2 = "";
                    string str1 = "";
                    // The fraction is cut to Digit characters, right-padded to five and encoded as
                    // an integer. For 12.34 with Digit 2, this gives 34000, written 084D0; with no
                    // fraction, it gives 00000.
                    if (list.Length > 1 && list[1] != "")
                    {
                        str1 = list[1];
                        if (strStrn2.Value1.Digit < list[1].Length)//入力された書式桁数
                        {
                            str1 = list[1].Substring(0, strStrn2.Value1.Digit);//入力された書式桁数までのみ
                        }
                    }
                    if (list[0].Contains("E"))
                    {
                        str1 = dbl.ToString().Substring(dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) + 1,
                            dbl.ToString().Length - dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) - 1);
                    }

                    str1 = str1.PadRight(5, '0');
                    s2 = int.Parse(str1).ToString("X5");

                    sCmd.Append(s1);//表示桁
                    sCmd.Append(s2);//小数桁
                    sCmd.Append(strStrn2.Value1.Digit.ToString("X1"));//出力書式桁数
                    sCmd.Append(strStrn2.Value1.Type.ToString("X1"));//入力種別
                    sCmd.Append((strStrn2.Value1.Id + 1).ToString("X3"));//入力番号
                    // Symbol1 and Symbol2 index selectItems, and the strCommand strings are
                    // inserted as they are.
                    sCmd.Append(selectItems[strStrn2.Symbol1].strCommand);//演算子1
                    sCmd.Append(selectItems[strStrn2.Symbol2].strCommand);//演算子2

                    // Value2 goes through the same steps as Value1.
                    sCmd.Append(((int)(strStrn2.Value2.Plus)).ToString("X1"));//符号
                    list = strStrn2.Value2.Value.ToString().Split(MainWindow.m_CommonData.D_DP[0]);
                    decimal.TryParse(strStrn2.Value2.Value.ToString().Split(MainWindow.m_CommonData.D_DP[0])[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dbl);
                    s1 = "";
                    if (list[0].Contains("E"))
                    {
                        s1 = dbl.ToString().Trim('-').Substring(0,
                        dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) - 1);
                        s1 = s1.PadRight(5, '0');
                    }
                    else
                    {
                        s1 = Math.Abs(int.Parse(list[0])).ToString("X5");//表示した10進数を16進コードに変換。
                    }
                    s2 = "";
                    str1 = "";
                    if (list.Length > 1 && list[1] != "")
                    {
                        str1 = list[1];
                        if (strStrn2.Value2.Digit < list[1].Length)//入力された書式桁数
                        {
                            str1 = list[1].Substring(0, strStrn2.Value2.Digit);//入力された書式桁数までのみ
                        }
                    }
                    if (list[0].Contains("E"))
                    {
                        str1 = dbl.ToString().Substring(dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) + 1,
                        dbl.ToString().Length - dbl.ToString().IndexOf(MainWindow.m_CommonData.D_DP[0]) - 1);
                    }

                    str1 = str1.PadRight(5, '0');
                    s2 = int.Parse(str1).ToString("X5");
                    sCmd.Append(s1);//表示桁
                    sCmd.Append(s2);//小数桁
                    sCmd.Append(strStrn2.Value2.Digit.ToString("X1"));//出力書式桁数
                    sCmd.Append(strStrn2.Value2.Type.ToString("X1"));//入力種別
                    sCmd.Append((strStrn2.Value2.Id + 1).ToString("X3"));//入力番号
                    // The Not digit, three zero characters and a trailing 1 close the record.
                    sCmd.Append(strStrn2.Not.ToString("X1"));//パルス判定
                    sCmd.Append("000");

                    //出力文字列の出力
                    sCmd.Append("1");
                    break;
                case 11://出力
                    // Values are truncated to int and written in five hex digits without scaling.
                    // 21 zeros then pad the record.
                    sCmd.Append(((int)9).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//出力番号
                    ValueData strStrn0 =
                        (ValueData)item.nData;

                    sCmd.Append(((int)strStrn0.Value1.Value).ToString("X5"));//表示桁
                    sCmd.Append(((int)strStrn0.Value1.Type).ToString("X1"));
                    sCmd.Append((strStrn0.Value1.Id + 1).ToString("X3"));
                    sCmd.Append(selectItems[strStrn0.Symbol1].strCommand);//演算子

                    sCmd.Append(selectItems[strStrn0.Symbol2].strCommand);
                    sCmd.Append(((int)strStrn0.Value2.Value).ToString("X5"));//表示桁
                    sCmd.Append(((int)strStrn0.Value2.Type).ToString("X1"));
                    sCmd.Append((strStrn0.Value2.Id + 1).ToString("X3"));

                    sCmd.Append("000000000000000000000");
                    break;
                case 10://0指定フラグ
                    // Same layout as case 11, except both values pass through TimeCommand and are
                    // multiplied by ten first.
                    sCmd.Append(((int)8).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//フラグ番号
                    ValueData strStrn1 =
                        (ValueData)item.nData;

                    sCmd.Append(TimeCommand(strStrn1.Value1.Value));//表示桁
                    sCmd.Append(((int)strStrn1.Value1.Type).ToString("X1"));
                    sCmd.Append((strStrn1.Value1.Id + 1).ToString("X3"));
                    sCmd.Append(selectItems[strStrn1.Symbol1].strCommand);//演算子

                    sCmd.Append(selectItems[strStrn1.Symbol2].strCommand);
                    sCmd.Append(TimeCommand(strStrn1.Value2.Value));//表示桁
                    sCmd.Append(((int)strStrn1.Value2.Type).ToString("X1"));
                    sCmd.Append((strStrn1.Value2.Id + 1).ToString("X3"));

                    sCmd.Append("000000000000000000000");
                    break;
                //バーコード文字列
                case 15://バーコード
                    // A signal name containing SER selects type code 0A; any other barcode signal
                    // gets 0D. The same test later decides where the signal number goes.
                    if (item.signalitem.strName.Contains("SER"))
                    {
                        sCmd.Append(((int)10).ToString("X2"));//種別
                    }

                    else
                    {
                        sCmd.Append(((int)13).ToString("X2"));//種別
                    }


                    BarcodeData bData =
                        (BarcodeData)item.nData;

                    sCmd.Append(((int)bData.Value1.Value).ToString("X4"));
                    sCmd.Append(((int)bData.Value1.Type).ToString("X1"));
                    sCmd.Append((bData.Value1.Id + 1).ToString("X3"));
                    sCmd.Append(Convert.ToInt32(bData.Symbol).ToString("X1"));

                    // A negative Value2 writes 0000 and a negative Id writes 000, instead of
                    // encoding the negative number.
                    if (bData.Value2.Value < 0)
                    {
                        sCmd.Append("0000");
                    }
                    else
                    {
                        sCmd.Append(((int)bData.Value2.Value).ToString("X4"));
                    }

                    sCmd.Append(((int)bData.Value2.Type).ToString("X1"));
                    if (bData.Value2.Id < 0)
                    {
                        sCmd.Append("000");
                    }
                    else
                    {
                        sCmd.Append((bData.Value2.Id + 1).ToString("X3"));
                    }
                    sCmd.Append(((int)bData.SwitchOnOff).ToString("X1"));
                    // A SER signal with a number puts it in four hex digits followed by 00. Every
                    // other signal writes 0000 followed by a two-digit number. Either way,
                    // Convert.ToInt32 reads strNo as decimal text.
                    if (item.signalitem.strName.Contains("SER") && item.signalitem.strNo != "")
                    {
                        sCmd.Append(Convert.ToInt32(item.signalitem.strNo).ToString("X4"));
                        sCmd.Append("00");
                    }
                    else
                    {
                        sCmd.Append("0000");
                        sCmd.Append(Convert.ToInt32(item.signalitem.strNo).ToString("X2"));
                    }

                    // Eighteen zeros and a trailing 2 close the barcode record.
                    sCmd.Append("000000000000000000");
                    sCmd.Append("2");
                    break;
                default://それ以外
                    // Unlisted types produce only F.
                    sCmd.Append("F");
                    break;
            }
            return sCmd.ToString();
        }

        //OFFの条件
        public static string OFFCommand_Condition(SelectedItem item)
        {
            // Uses its own nType-to-code table, separate from the ON tables. For example, an
            // a-contact is 01 here but 02 in ONCommand_ONCondition, and type 6 writes 06 with a
            // number here rather than 0B with 0001. Numbered items write nID + 1, group items
            // write 0001, and unlisted types write six zeros.
            StringBuilder sCmd = new StringBuilder();

            switch (item.nType)
            {
                case 0://指定なし
                    sCmd.Append("00");
                    sCmd.Append("0000");
                    break;
                case 2://a接点
                    sCmd.Append(((int)1).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//a接点番号
                    break;
                case 3://b接点
                    sCmd.Append(((int)2).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//b接点番号
                    break;
                case 4://RTC
                    sCmd.Append(((int)3).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//RTC番号
                    break;
                case 6://タイマー
                    sCmd.Append(((int)6).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//タイマー番号
                    break;
                case 12://カウンター
                    sCmd.Append(((int)4).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 13://0指定カウンター
                    sCmd.Append(((int)7).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//カウンター番号
                    break;
                case 5://0指定出力
                    sCmd.Append(((int)5).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//0指定出力番号
                    break;
                case 14://0指定フラグ
                    sCmd.Append(((int)14).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//0指定フラグ番号
                    break;
                case 15://タイマー
                    sCmd.Append(((int)28).ToString("X2"));//種別
                    sCmd.Append((item.nID + 1).ToString("X4"));//タイマー番号
                    break;
                case 8://X入力
                    sCmd.Append(((int)11).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 9://Y出力
                    sCmd.Append(((int)16).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 10://FLAG入力
                    sCmd.Append(((int)17).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 11://FLAG出力
                    sCmd.Append(((int)18).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 1://X出力
                    sCmd.Append(((int)21).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 16://LINK出力
                    sCmd.Append(((int)19).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                case 17://LINK入力
                    sCmd.Append(((int)20).ToString("X2"));//種別
                    sCmd.Append("0001");
                    break;
                default://それ以外
                    sCmd.Append("000000");
                    break;
            }

            return sCmd.ToString();
        }
    }
}
