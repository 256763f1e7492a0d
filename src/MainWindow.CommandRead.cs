/*
 * Decodes one fixed-width hexadecimal record into the ProgramData slot picked by n, and returns
 * it. Each field is cut from strCut by start and end position through stringCut and parsed with
 * int.TryParse as hex, so a malformed field reads as 0. The ON type code at positions 8 to 9 picks
 * the layout: any value but 15 gives two ON items from strCut, and 15 gives one comparison item
 * read mostly from the second string str. Both layouts then read count, situation, wait time, two
 * OFF items and three times from strCut positions 23 to 71, resolving signals through m_CommonData
 * tables.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Printing;
using System.Resources;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    /// 
    //===============================================================
    // Method  : CommandRead
    // Summary : 入力ファイル読み込み
    //===============================================================
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        public static ProgramData CommandRead(int n, string strCut, string str, int Comp_Mode)
        {
            // fVer is used only to choose the barcode-number layout in case 13. Comp_Mode 1 takes
            // Common.g_CTVer[0] and 0 takes Common.g_FileVersion_double. Any other mode leaves
            // 0.00, which is below 1.3, so the older layout is always taken there.
            double fVer = 0.00;
            if (1 == Comp_Mode)
            {
                fVer = Common.g_CTVer[0];
            }
            else if (0 == Comp_Mode)
            {
                fVer = Common.g_FileVersion_double;
            }

            // The slot comes from the shared m_Comp_CommonData tables, and every field below is
            // assigned onto it before it is returned. nSet serves as the scratch output of each
            // TryParse in turn.
            ProgramData prData;
            int nSet = 0;
            // Indices below CommonData.OUT_NUM address programOutData directly. Higher indices are
            // rebased, so n = OUT_NUM + 2 reads programFlgData[2].
            if (n < CommonData.OUT_NUM)
            {
                prData = m_Comp_CommonData.programOutData[n];
            }
            else
            {
                prData = m_Comp_CommonData.programFlgData[n - CommonData.OUT_NUM];
            }

            // #define
            string strCut2 = stringCut(6, 6, strCut);
            // int.TryParse sets nSet to 0 when the text is not valid hex, so a blank or malformed
            // field turns Enable off rather than throwing. Any nonzero digit from 1 to F gives
            // true through Convert.ToBoolean.
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            prData.Enable = Convert.ToBoolean(nSet);

            // #define
            SelectedItem Item = new SelectedItem();
            // Position 7 is stored unconverted as the on/off pattern. Only nType is set on this
            // item, and no signal lookup is done for it.
            strCut2 = stringCut(7, 7, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item.nType = nSet;
            prData.selItemOnOffPattern = Item;

            Item = new SelectedItem();
            // #define
            strCut2 = stringCut(8, 9, strCut);
            // Positions 8 to 9 give the raw ON type code. The value 15 switches to the else
            // branch. Any other value, including 0 from a failed parse, decodes two signal items
            // from strCut.
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            if (nSet != 15)
            {
                // ItemSetting_ON maps the raw code to the SignalItem.Type value that the chain
                // below compares against. The raw value itself is not kept on the item.
                Item.nType = ItemSetting_ON(nSet);

                // #define
                strCut2 = stringCut(10, 13, strCut);
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                // Item.nID keeps the NoCheck result. The table lookups in this chain instead index
                // with the raw field value minus one, so a field of 1 selects the first entry.
                // TIMER and CLOCK index their Set_Text with Item.nID.
                Item.nID = NoCheck(nSet);

                // Each signal-backed type takes its SignalItem from the matching m_CommonData
                // table. Types with no table get a new SignalItem that carries only a display name
                // from selItemOnItem1, and their nID is forced to 1, or to 0 for NULL. A type that
                // matches no branch leaves signalitem as the new SelectedItem had it.
                if (Item.nType == (int)SignalItem.Type.CONTACT)
                {
                    // CONTACT reads signalIN, INTERLOCK reads signalOUT and INTERNAL reads
                    // signalFLAG. For example, a field of "0003" picks signalIN[2].
                    Item.signalitem = m_CommonData.signalIN[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.INTERLOCK)
                {
                    Item.signalitem = m_CommonData.signalOUT[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.INTERNAL)
                {
                    Item.signalitem = m_CommonData.signalFLAG[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.MULTICAST)
                {
                    Item.signalitem = m_CommonData.signalMulti[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.ETHERNET)
                {
                    Item.signalitem = m_CommonData.signalETHER[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.TP_TIMECODE)
                {
                    // TP_TIMECODE reads signalTPJIKOKU, while TIMECODE further down reads
                    // signalTP. The two should not be swapped when adding branches.
                    Item.signalitem = m_CommonData.signalTPJIKOKU[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.SERIAL)
                {
                    Item.signalitem = m_CommonData.signalSERIAL[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.COUNTER)
                {
                    Item.signalitem = m_CommonData.signalCOUNTER[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.TIMER)
                {
                    Item.signalitem = m_CommonData.signalTIMER[nSet - 1];
                    // TIMER also copies the matching g_Func_Tima entry's Set_Text into Tima. It
                    // indexes that entry by Item.nID, not by nSet - 1 as the table lookup does.
                    Item.Tima = Common.g_Func_Tima[Item.nID].Set_Text;

                }
                else if (Item.nType == (int)SignalItem.Type.FREE)
                {
                    Item.signalitem = m_CommonData.signalFREE[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.TIMECODE)
                {
                    Item.signalitem = m_CommonData.signalTP[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.CLOCK)
                {
                    Item.signalitem = m_CommonData.signalJIKOKU[nSet - 1];
                    // CLOCK likewise copies the matching g_Func_Clock Set_Text into Clock, indexed
                    // by Item.nID.
                    Item.Clock = Common.g_Func_Clock[Item.nID].Set_Text;
                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE)
                {
                    Item.signalitem = m_CommonData.signalBarcode[nSet - 1];

                }
                else if (Item.nType == (int)SignalItem.Type.STATION)
                {
                    // The constant index picks the name row for this type in selItemOnItem1, and
                    // [0] takes the first string of that row. Every constant used in these chains,
                    // up to 34, must be a valid row, or the lookup throws.
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[6].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.DATETIME)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[7].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.NULL)
                {
                    // NULL is the only name-only type whose nID is set to 0 rather than 1.
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[0].strName[0] };
                    Item.nID = 0;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.SCAN)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[18].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODETEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[20].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODEPLUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[19].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODEPLUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[31].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODETEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[34].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODESEGMENT)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[32].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.SEGMENTTEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[33].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_COMPARISON)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[21].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_CLEAR0)
                {
                    // The two barcode-clear types share signalBarcodeClear: entry 0 for
                    // BARCODE_CLEAR0 and entry 1 for BARCODE_CLEAR2. Both keep the nID that
                    // NoCheck returned.
                    Item.signalitem = m_CommonData.signalBarcodeClear[0];

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_CLEAR2)
                {
                    Item.signalitem = m_CommonData.signalBarcodeClear[1];

                }
                else if (Item.nType == (int)SignalItem.Type.COUNTER_COMPARISON)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[29].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.DETECTION_STATUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[30].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;
                }

                // #define
                strCut2 = stringCut(14, 14, strCut);
                // Position 14 becomes the first item's nData as a plain integer. The alternative
                // layout stores a BarcodeData or ValueData object in the same property instead.
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nData = nSet;
                prData.selItemOnItem1 = Item;

                // #define
                strCut2 = stringCut(15, 15, strCut);
                // Position 15 is the connection code between the two ON items. It is kept
                // unconverted in nType of its own SelectedItem.
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item = new SelectedItem();
                Item.nType = nSet;
                prData.selItemOnConnect = Item;

                // #define
                Item = new SelectedItem();
                // The second ON item repeats the first item's decoding on positions 16 to 22, with
                // the same ItemSetting_ON and NoCheck steps.
                strCut2 = stringCut(16, 17, strCut);
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nType = ItemSetting_ON(nSet);

                // #define
                strCut2 = stringCut(18, 21, strCut);
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nID = NoCheck(nSet);

                // Unlike the first item, these lookups index with Item.nID as NoCheck returned it,
                // rather than with the raw value minus one. TIMER and CLOCK here set no Tima or
                // Clock text.
                if (Item.nType == (int)SignalItem.Type.CONTACT)
                {
                    Item.signalitem = m_CommonData.signalIN[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.INTERLOCK)
                {
                    Item.signalitem = m_CommonData.signalOUT[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.INTERNAL)
                {
                    Item.signalitem = m_CommonData.signalFLAG[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.MULTICAST)
                {
                    Item.signalitem = m_CommonData.signalMulti[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.ETHERNET)
                {
                    Item.signalitem = m_CommonData.signalETHER[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.TP_TIMECODE)
                {
                    Item.signalitem = m_CommonData.signalTPJIKOKU[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.SERIAL)
                {
                    Item.signalitem = m_CommonData.signalSERIAL[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.COUNTER)
                {
                    Item.signalitem = m_CommonData.signalCOUNTER[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.TIMER)
                {
                    Item.signalitem = m_CommonData.signalTIMER[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.FREE)
                {
                    Item.signalitem = m_CommonData.signalFREE[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.TIMECODE)
                {
                    Item.signalitem = m_CommonData.signalTP[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.CLOCK)
                {
                    Item.signalitem = m_CommonData.signalJIKOKU[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE)
                {
                    Item.signalitem = m_CommonData.signalBarcode[Item.nID];

                }
                else if (Item.nType == (int)SignalItem.Type.STATION)
                {
                    // STATION in the second item gets only a name, as in the first item.
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[6].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.DATETIME)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[7].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.NULL)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[0].strName[0] };
                    Item.nID = 0;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.SCAN)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[18].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODETEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[20].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODEPLUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[19].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODEPLUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[31].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODESEGMENT)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[32].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.SEGMENTTEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[33].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_COMPARISON)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[21].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_CLEAR2)
                {
                    Item.signalitem = m_CommonData.signalBarcodeClear[1];

                }
                else if (Item.nType == (int)SignalItem.Type.BARCODE_CLEAR0)
                {
                    Item.signalitem = m_CommonData.signalBarcodeClear[0];

                }
                else if (Item.nType == (int)SignalItem.Type.COUNTER_COMPARISON)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[29].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.DETECTION_STATUS)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[30].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }
                else if (Item.nType == (int)SignalItem.Type.CODETEST)
                {
                    var signalitem = new SignalItem { strName = m_CommonData.selItemOnItem1[34].strName[0] };
                    Item.nID = 1;
                    Item.signalitem = signalitem;

                }

                // #define
                strCut2 = stringCut(22, 22, strCut);
                // Position 22 completes the second item as its nData. After this, the shared
                // fields from position 23 onward are read for both layouts.
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nData = nSet;
                prData.selItemOnItem2 = Item;
            }
            else
            {
                // #define
                strCut2 = stringCut(10, 13, strCut);
                // In the alternative layout, positions 10 to 13 of strCut set nID first. Each case
                // below overwrites it, so this value survives only when the type code matches no
                // case.
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nID = nSet;

                // #define
                strCut2 = stringCut(6, 7, str);
                // This layout takes its type code from positions 6 to 7 of str, not strCut. From
                // here on, every field of the item is cut from str.
                int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                Item.nType = ItemSetting_ON(nSet);
                // nType holds the mapped value, but the switch tests the raw code still in nSet.
                // Codes other than 8, 9, 10 and 13 leave the item with only this nType and the nID
                // read above.
                switch (nSet)
                {
                    case 10:
                        // Position 50 of str picks the sub-layout for code 10. A value of 2
                        // decodes a barcode-style comparison into BarcodeData, and anything else
                        // decodes a two-operand numeric comparison into ValueData.
                        int.TryParse(stringCut(50, 50, str), NumberStyles.HexNumber, null, out nSet);
                        if (nSet == 2)
                        {
                            // In this sub-layout the serial number sits at positions 26 to 29,
                            // after the comparison fields at 8 to 25. Its NoCheck result picks the
                            // signalSERIAL entry.
                            strCut2 = stringCut(26, 29, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            Item.nID = NoCheck(nSet);
                            Item.signalitem = m_CommonData.signalSERIAL[Item.nID];

                            BarcodeData bcData = new BarcodeData();
                            // Each operand here is a 4-digit value, a 1-digit type and a 3-digit
                            // id. The symbol at 16 sits between the two operands, and position 25
                            // holds the on/off switch.
                            strCut2 = stringCut(8, 11, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value1.Value = nSet;

                            strCut2 = stringCut(12, 12, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value1.Type = nSet;

                            strCut2 = stringCut(13, 15, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value1.Id = NoCheck(nSet);

                            strCut2 = stringCut(16, 16, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Symbol = nSet;

                            strCut2 = stringCut(17, 20, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value2.Value = nSet;

                            strCut2 = stringCut(21, 21, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value2.Type = nSet;

                            strCut2 = stringCut(22, 24, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.Value2.Id = NoCheck(nSet);

                            strCut2 = stringCut(25, 25, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            bcData.SwitchOnOff = nSet;

                            // Item.nData now holds the BarcodeData object. nType is then
                            // overwritten with BARCODE, replacing what ItemSetting_ON returned for
                            // code 10.
                            Item.nData = bcData;
                            Item.nType = (int)SignalItem.Type.BARCODE;
                        }
                        else
                        {
                            // In the numeric sub-layout the serial number comes first, at
                            // positions 8 to 11, so every following field starts one position
                            // earlier than in the barcode sub-layout.
                            strCut2 = stringCut(8, 11, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            Item.nID = NoCheck(nSet);
                            Item.signalitem = m_CommonData.signalSERIAL[Item.nID];

                            ValueData vData = new ValueData();
                            // Plus at position 12 carries the sign. Only the value 2 negates the
                            // number once it is built.
                            strCut2 = stringCut(12, 12, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value1.Plus = nSet;

                            strCut2 = stringCut(13, 17, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            // The integer part is read as hex but turned back into decimal text,
                            // so "0000C" becomes "12".
                            string strInt1 = nSet.ToString();
                            string strDec = "";

                            strCut2 = stringCut(18, 22, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            // The fraction field is padded to five decimal digits, so 0xFA (250)
                            // gives "00250". Digit at position 23 then keeps that many leading
                            // characters: Digit 3 gives "002", and a Digit of 5 or more keeps all
                            // five.
                            strDec = nSet.ToString("D5");

                            strCut2 = stringCut(23, 23, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value1.Digit = nSet;
                            if (vData.Value1.Digit < strDec.Length)
                            {
                                strDec = strDec.Substring(0, vData.Value1.Digit);
                            }
                            double dValue1;
                            // The number is rebuilt as text, e.g. "12" + D_DP + "002", and parsed
                            // by Ex_France.TryParseFloat. If that parse fails, Value1.Value is not
                            // assigned here.
                            if (Ex_France.TryParseFloat(strInt1 + m_CommonData.D_DP + strDec, out dValue1))
                            {
                                // When the parsed double formats with a comma, it is divided by 10
                                // once per fraction digit beyond the first. A fraction of "002"
                                // runs the loop twice, dividing by 100.
                                if (dValue1.ToString().Contains(","))
                                {
                                    int nLen = strDec.Length;
                                    for (int i = 1; i < nLen; i++)
                                    {
                                        dValue1 /= 10.00;
                                    }
                                }
                                vData.Value1.Value = dValue1;
                            }
                            // Negation runs after the truncation and parse, and it also runs when
                            // the parse failed, on whatever Value already held.
                            if (vData.Value1.Plus == 2)
                            {
                                vData.Value1.Value = -vData.Value1.Value;
                            }

                            // Positions 24 to 29 hold the first operand's type and id and the two
                            // symbols. The second operand at 30 to 45 repeats the same sign,
                            // integer, fraction and digit steps.
                            strCut2 = stringCut(24, 24, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value1.Type = nSet;

                            strCut2 = stringCut(25, 27, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value1.Id = NoCheck(nSet);

                            strCut2 = stringCut(28, 28, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Symbol1 = nSet;

                            strCut2 = stringCut(29, 29, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Symbol2 = nSet;

                            strCut2 = stringCut(30, 30, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value2.Plus = nSet;

                            strCut2 = stringCut(31, 35, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            string strInt2 = nSet.ToString();

                            strCut2 = stringCut(36, 40, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            // This is the same five-digit padding as the first operand, cut down
                            // by Digit at position 41.
                            strDec = nSet.ToString("D5");

                            strCut2 = stringCut(41, 41, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value2.Digit = nSet;
                            if (vData.Value2.Digit < strDec.Length)
                            {
                                strDec = strDec.Substring(0, vData.Value2.Digit);
                            }
                            double dValue2;
                            if (Ex_France.TryParseFloat(strInt2 + m_CommonData.D_DP + strDec, out dValue2))
                            {
                                if (dValue2.ToString().Contains(","))
                                {
                                    int nLen = strDec.Length;
                                    for (int i = 1; i < nLen; i++)
                                    {
                                        dValue2 /= 10.00;
                                    }
                                }
                                vData.Value2.Value = dValue2;
                            }
                            if (vData.Value2.Plus == 2)
                            {
                                vData.Value2.Value = -vData.Value2.Value;
                            }

                            strCut2 = stringCut(42, 42, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value2.Type = nSet;

                            strCut2 = stringCut(43, 45, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Value2.Id = NoCheck(nSet);

                            strCut2 = stringCut(46, 46, str);
                            // A stored "0" at position 46 is read as 1. Not can become 0 only when
                            // this character fails to parse.
                            if (strCut2 == "0")
                            {
                                strCut2 = "1";
                            }
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            vData.Not = nSet;
                            Item.nData = vData;
                        }
                        break;
                    case 8:
                    case 9:
                        // The raw code is saved in nKind because nSet is overwritten by every
                        // TryParse below. Kind 9 selects the counter table and kind 8 the timer
                        // table.
                        int nKind = nSet;
                        strCut2 = stringCut(8, 11, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        Item.nID = NoCheck(nSet);
                        if (nKind == 9)
                        {
                            Item.signalitem = m_CommonData.signalCOUNTER[Item.nID];
                        }
                        else
                        {
                            Item.signalitem = m_CommonData.signalTIMER[Item.nID];
                            Item.Tima = Common.g_Func_Tima[Item.nID].Set_Text;
                        }

                        // cData holds both operands and both symbols. Counters and timers share
                        // the field positions 12 to 31.
                        ValueData cData = new ValueData();
                        strCut2 = stringCut(12, 16, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        // Counter operands are whole numbers, while timer operands are stored in
                        // tenths. A field of "0001E" (30) gives 30 for a counter and 3.0 for a
                        // timer.
                        if (nKind == 9)
                        {
                            cData.Value1.Value = nSet;
                        }
                        else
                        {
                            cData.Value1.Value = nSet / 10.00;
                        }

                        strCut2 = stringCut(17, 17, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Value1.Type = nSet;

                        strCut2 = stringCut(18, 20, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Value1.Id = NoCheck(nSet);

                        strCut2 = stringCut(21, 21, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Symbol1 = nSet;

                        strCut2 = stringCut(22, 22, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Symbol2 = nSet;

                        strCut2 = stringCut(23, 27, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        if (nKind == 9)
                        {
                            cData.Value2.Value = nSet;
                        }
                        else
                        {
                            cData.Value2.Value = nSet / 10.00;
                        }

                        strCut2 = stringCut(28, 28, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Value2.Type = nSet;

                        strCut2 = stringCut(29, 31, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        cData.Value2.Id = NoCheck(nSet);
                        Item.nData = cData;
                        if (nKind == 8)
                        {
                            Item.Tima = Common.g_Func_Tima[Item.nID].Set_Text;
                        }
                        break;
                    case 13:
                        // Code 13 starts from a name-only placeholder taken from
                        // selItemOnItem1[15] with strNo "1". It then fills BarcodeData from the
                        // same positions 8 to 25 as the barcode sub-layout of code 10.
                        var barcodeItem = new SignalItem { strName = m_CommonData.selItemOnItem1[15].strName[0], strNo = "1" };
                        Item.signalitem = barcodeItem;

                        BarcodeData bData = new BarcodeData();
                        strCut2 = stringCut(8, 11, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value1.Value = nSet;

                        strCut2 = stringCut(12, 12, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value1.Type = nSet;

                        strCut2 = stringCut(13, 15, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value1.Id = NoCheck(nSet);

                        strCut2 = stringCut(16, 16, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Symbol = nSet;

                        strCut2 = stringCut(17, 20, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value2.Value = nSet;

                        strCut2 = stringCut(21, 21, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value2.Type = nSet;

                        strCut2 = stringCut(22, 24, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.Value2.Id = NoCheck(nSet);

                        strCut2 = stringCut(25, 25, str);
                        int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                        bData.SwitchOnOff = nSet;

                        nSet = 0;
                        // Records with fVer of 1.3 or more carry a barcode number at positions 30
                        // to 31. For example, "02" gives nID 1 and selects signalBarcode[1], and
                        // "01" gives nID 0 and signalBarcode[0]. Older records always use
                        // signalBarcode[0] with nID 0.
                        if (1.3 <= fVer)
                        {
                            strCut2 = stringCut(30, 31, str);
                            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
                            Item.signalitem.strNo = nSet.ToString();
                            Item.nID = nSet - 1;
                            if (nSet - 1 == 0)
                            {
                                Item.signalitem = m_CommonData.signalBarcode[0];
                            }
                            else
                            {
                                Item.signalitem = m_CommonData.signalBarcode[nSet - 1];
                            }
                        }
                        else
                        {
                            Item.nID = 0;
                            Item.signalitem = m_CommonData.signalBarcode[0];
                        }
                        Item.nData = bData;
                        break;
                }
                // Only the first ON item is filled in this layout. selItemOnItem2 and
                // selItemOnConnect are not assigned on this path.
                prData.selItemOnItem1 = Item;
            }
            // The count is a 4-digit hex number at positions 23 to 26, a type at 27 and an id at
            // 28 to 30. It is stored unscaled, unlike the three times below.
            ValueData_DirectOrHensu sData = new ValueData_DirectOrHensu();
            // #define
            strCut2 = stringCut(23, 26, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Value = nSet;

            // #define
            strCut2 = stringCut(27, 27, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Type = nSet;

            // #define
            strCut2 = stringCut(28, 30, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Id = NoCheck(nSet);
            prData.nCountNum = sData;

            // #define
            strCut2 = stringCut(31, 31, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item = new SelectedItem();
            // Positions 31 and 32 are single codes mapped through ItemSetting_Situation and
            // ItemSetting_WaitTime. Only nType is set on these items.
            Item.nType = ItemSetting_Situation(nSet);
            prData.selItemOnSituation = Item;

            // #define
            strCut2 = stringCut(32, 32, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item = new SelectedItem();
            Item.nType = ItemSetting_WaitTime(nSet);
            prData.selItemOnTime = Item;

            // #define
            strCut2 = stringCut(33, 36, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData = new ValueData_DirectOrHensu();
            // Times are stored in tenths, so "007B" (123) gives 12.3. Digit is the length of the
            // text after the first character of D_DP in the value's ToString output. 12.3 gives 1
            // when that character matches the separator ToString writes, and a whole value such as
            // 12 leaves Digit unset.
            sData.Value = nSet / 10.00;
            if (sData.Value.ToString().Split(m_CommonData.D_DP[0]).Length > 1)
            {
                sData.Digit = sData.Value.ToString().Split(m_CommonData.D_DP[0])[1].Length;
            }
            // #define
            strCut2 = stringCut(37, 37, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            // The type at 37 and the id at 38 to 40 complete dTime1 in the same Value, Type, Id
            // shape as the count.
            sData.Type = nSet;

            // #define
            strCut2 = stringCut(38, 40, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Id = NoCheck(nSet);
            prData.dTime1 = sData;

            // #define
            strCut2 = stringCut(41, 42, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item = new SelectedItem();
            // The OFF item's code at 41 to 42 goes through ItemSetting_OFF. Its types are then
            // tested as bare numbers rather than SignalItem.Type names.
            Item.nType = ItemSetting_OFF(nSet);

            // #define
            strCut2 = stringCut(43, 46, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            // The NoCheck result is used directly as the table index for every indexed OFF type.
            // There is no minus-one step here.
            Item.nID = NoCheck(nSet);

            // Indexed types take their SignalItem from an m_CommonData table. Name-only types take
            // a name from selItemOffItem1 at the row equal to the type code, with nID 1, or 0 for
            // type 0.
            if (Item.nType == 0x2)
            {
                Item.signalitem = m_CommonData.signalIN[Item.nID];

            }
            else if (Item.nType == 0x3)
            {
                Item.signalitem = m_CommonData.signalOUT[Item.nID];

            }
            else if (Item.nType == 0x4)
            {
                Item.signalitem = m_CommonData.signalFLAG[Item.nID];

            }
            else if (Item.nType == 0x6)
            {
                Item.signalitem = m_CommonData.signalMulti[Item.nID];

            }
            else if (Item.nType == 0xC)
            {
                Item.signalitem = m_CommonData.signalETHER[Item.nID];

            }
            else if (Item.nType == 0x5)
            {
                Item.signalitem = m_CommonData.signalTP[Item.nID];

            }
            else if (Item.nType == 0xD)
            {
                Item.signalitem = m_CommonData.signalFREE[Item.nID];

            }
            else if (Item.nType == 0xE)
            {
                Item.signalitem = m_CommonData.signalJIKOKU[Item.nID];
                // The clock type also copies the matching g_Func_Clock Set_Text, as the first ON
                // item does.
                Item.Clock = Common.g_Func_Clock[Item.nID].Set_Text;
            }
            else if (Item.nType == 0xF)
            {
                Item.signalitem = m_CommonData.signalTPJIKOKU[Item.nID];

            }
            else if (Item.nType == 0x1)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[1].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x0)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[0].strName[0] };
                Item.nID = 0;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x10)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[16].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x11)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[17].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x9)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[9].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0xA)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[10].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0xB)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[11].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x8)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[8].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else
            {
                // An unmatched type gets the name in selItemOffItem1[0]. Unlike type 0, it keeps
                // the nID from NoCheck.
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[0].strName[0] };
                Item.signalitem = signalitem;

            }

            // #define
            strCut2 = stringCut(47, 47, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            // Position 47 is the OFF item's nData, as position 14 is for the first ON item.
            Item.nData = nSet;
            prData.selItemOffItem1 = Item;

            // #define
            strCut2 = stringCut(48, 51, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData = new ValueData_DirectOrHensu();
            // The second time uses the same tenths scaling and Digit derivation as dTime1, over
            // positions 48 to 55.
            sData.Value = nSet / 10.00;
            if (sData.Value.ToString().Split(m_CommonData.D_DP[0]).Length > 1)
            {
                sData.Digit = sData.Value.ToString().Split(m_CommonData.D_DP[0])[1].Length;
            }
            // #define
            strCut2 = stringCut(52, 52, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Type = nSet;

            // #define
            strCut2 = stringCut(53, 55, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Id = NoCheck(nSet);
            prData.dTime2 = sData;

            // #define
            strCut2 = stringCut(56, 56, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item = new SelectedItem();
            // Position 56 is the connection code between the two OFF items, stored unconverted.
            Item.nType = nSet;
            prData.selItemOffConnect = Item;

            // #define
            Item = new SelectedItem();
            strCut2 = stringCut(57, 58, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            // The second OFF item repeats the first one's decoding on positions 57 to 63,
            // including the fallback name for unmatched types.
            Item.nType = ItemSetting_OFF(nSet);

            // #define
            strCut2 = stringCut(59, 62, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item.nID = NoCheck(nSet);

            if (Item.nType == 0x2)
            {
                Item.signalitem = m_CommonData.signalIN[Item.nID];

            }
            else if (Item.nType == 0x3)
            {
                Item.signalitem = m_CommonData.signalOUT[Item.nID];

            }
            else if (Item.nType == 0x4)
            {
                Item.signalitem = m_CommonData.signalFLAG[Item.nID];

            }
            else if (Item.nType == 0x6)
            {
                Item.signalitem = m_CommonData.signalMulti[Item.nID];

            }
            else if (Item.nType == 0xC)
            {
                Item.signalitem = m_CommonData.signalETHER[Item.nID];

            }
            else if (Item.nType == 0x5)
            {
                Item.signalitem = m_CommonData.signalTP[Item.nID];

            }
            else if (Item.nType == 0xD)
            {
                Item.signalitem = m_CommonData.signalFREE[Item.nID];

            }
            else if (Item.nType == 0xE)
            {
                Item.signalitem = m_CommonData.signalJIKOKU[Item.nID];
                Item.Clock = Common.g_Func_Clock[Item.nID].Set_Text;
            }
            else if (Item.nType == 0xF)
            {
                Item.signalitem = m_CommonData.signalTPJIKOKU[Item.nID];

            }
            else if (Item.nType == 0x1)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[1].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x0)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[0].strName[0] };
                Item.nID = 0;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x10)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[16].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x11)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[17].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x9)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[9].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0xA)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[10].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0xB)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[11].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else if (Item.nType == 0x8)
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[8].strName[0] };
                Item.nID = 1;
                Item.signalitem = signalitem;

            }
            else
            {
                var signalitem = new SignalItem { strName = m_CommonData.selItemOffItem1[0].strName[0] };
                Item.signalitem = signalitem;

            }

            // #define
            strCut2 = stringCut(63, 63, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            Item.nData = nSet;
            prData.selItemOffItem2 = Item;

            // #define
            strCut2 = stringCut(64, 67, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData = new ValueData_DirectOrHensu();
            // The third time, at positions 64 to 71, is the last field read. Positions past 71 of
            // strCut are not used by this method.
            sData.Value = nSet / 10.00;
            if (sData.Value.ToString().Split(m_CommonData.D_DP[0]).Length > 1)
            {
                sData.Digit = sData.Value.ToString().Split(m_CommonData.D_DP[0])[1].Length;
            }
            // #define
            strCut2 = stringCut(68, 68, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Type = nSet;

            // #define
            strCut2 = stringCut(69, 71, strCut);
            int.TryParse(strCut2, NumberStyles.HexNumber, null, out nSet);
            sData.Id = NoCheck(nSet);
            prData.dTime3 = sData;


            // Fields that the chosen layout does not cover keep whatever the slot held before. For
            // example, the second ON item is left as it was when the type code is 15.
            return prData;
        }
    }
}
