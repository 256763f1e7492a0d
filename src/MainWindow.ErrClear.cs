/*
 * Rebuilds the per-section error message lists in Common.g_Err_Func and resets the matching error
 * markers in the tree view. It also refills the barcode combo lists and rows from g_Func_Barcode,
 * and resets signal box borders and tab error flags. Each clear method empties a list and refills
 * it with a fixed number of new Err_Message_class objects whose Err_Message_Ene is false, so later
 * checks can write into those slots by index. Three USB routines open the device through the
 * dispatcher, run their transfers on ctrlUsbDevice and close the handle in finally, sharing the
 * static usbAble flag. ProgramCheck walks the output rows and then the flag rows and gathers one
 * list of integer error codes per row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Linq.Expressions;
using System.ComponentModel;          //for INotifyPropertyChanged
using System.Collections.ObjectModel; //for ObservableCollection

using System.Reflection;  // for get file version
using Microsoft.Win32;    // open
using System.Net.NetworkInformation;


using System.Windows.Documents;
using static WelvaVia.Common;


namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
       
        /// <summary>
        /// This is set true only after Ready_USB succeeds and set false again after
        /// CloseDeviceHandle. The finally blocks of the USB routines read it to decide whether a
        /// close is needed, so it must be true exactly while a handle is open.
        /// </summary>
        private static bool usbAble;

        /// <summary>
        /// A tag above 9000 (the default is 9999) rebuilds every serial channel; any other value
        /// rebuilds only the channel at that index.
        /// </summary>
        public void Serial_Err_Clear(int tag = 9999)
        {
            //すべて消去
            if (tag > 9000)
            {
                //配列の数だけエラーを張る
                Common.g_Err_Func.g_Err_Func_Serial.Clear();
                // The parent serial node is reset first. Its children are then reset one per
                // channel, starting at child 1, so child 0 is never touched by this method.
                Common.cTreeViewDatas[5].Set_Err(0);
                // Each pass resets one child node, appends a new G_Err_Func_Serial and fills it
                // with Serial_Err_NUM messages. The list was cleared just before this loop, so the
                // entry appended in pass i sits at index i, which the inner loop relies on when it
                // writes through g_Err_Func_Serial[i].
                for (int i = 0; i < Common.Serial_NUM; i++)
                {
                    (Common.cTreeViewDatas[5].Func_tree_childoren as List<Common.CTreeViewData>)[i + 1].Set_Err(0);
                    G_Err_Func_Serial Serial_Err_Func = new G_Err_Func_Serial();
                    Common.g_Err_Func.g_Err_Func_Serial.Add(Serial_Err_Func);
                    //配列の数だけエラーを張る
                    for (int j = 0; j < Common.Serial_Err_NUM; j++)
                    {
                        //エラーを固有にする
                        Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                        // Every slot receives a new message object built from the same resource
                        // text, so changing Err_Message_Ene on one slot leaves the other slots
                        // unchanged.
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err.Add(Err_Message);
                    }
                }
            }
            else
            {
                (Common.cTreeViewDatas[5].Func_tree_childoren as List<Common.CTreeViewData>)[tag + 1].Set_Err(0);
                // For a single channel, tag must be a valid index into the child list (as tag + 1)
                // and into g_Err_Func_Serial, otherwise the indexers throw. For example, tag 2
                // resets child 3 and replaces entry 2.
                G_Err_Func_Serial Serial_Err_Func = new G_Err_Func_Serial();
                //エラー消去
                Common.g_Err_Func.g_Err_Func_Serial.Remove(Common.g_Err_Func.g_Err_Func_Serial[tag]);
                // The old entry is taken out and a fresh one is inserted at the same index. The
                // count stays the same and every other channel keeps its position and its
                // messages.
                Common.g_Err_Func.g_Err_Func_Serial.Insert(tag, Serial_Err_Func);
                //配列の数だけエラーを張る
                for (int j = 0; j < Common.Serial_Err_NUM; j++)
                {
                    //エラーを固有にする
                    Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                    // The inserted entry starts empty, so after this loop it holds exactly
                    // Serial_Err_NUM messages, the same number as an entry from the full rebuild.
                    Common.g_Err_Func.g_Err_Func_Serial[tag].Err.Add(Err_Message);
                }
            }
        }

        /// <summary>
        /// Resets the barcode tree markers and rebuilds four lists for the barcode editor: the
        /// output choices, the match conditions, the combined source list, and one view row per
        /// barcode slot. It then refills the barcode error list.
        /// </summary>
        public void Barcode_Err_Clear()
        {
            // The error list is emptied here and refilled only at the end of the method, with the
            // twenty Diff slots.
            Common.g_Err_Func.g_Err_Func_Barcode.Err.Clear();
            Common.cTreeViewDatas[4].Set_Err(0);
            // Only children 0 and 1 of node 4 are reset, so the child list must hold at least two
            // entries. If Func_tree_childoren is not a List<CTreeViewData>, the as cast yields
            // null and the next line throws.
            List<Common.CTreeViewData> funcbar = Common.cTreeViewDatas[4].Func_tree_childoren as List<Common.CTreeViewData>;
            funcbar[0].Set_Err(0);
            funcbar[1].Set_Err(0);
            // Clearing before adding keeps this list at exactly eleven entries, however often the
            // method runs.
            Common.viewItems_barcode_lst_4.Clear();
            // The entry order fixes the meaning of a stored index. Index 0 is "Nothing" and 1 to
            // 10 are the numbered barcode outputs, so Barcode_Data4_index refers to these
            // positions.
            for (int i = 0; i < 10+1; i++)
            {
                // With i running from 0 to 10, entry 0 gets the Nothing text and each later entry
                // gets BarcodeText followed by i. For example, i = 3 gives BarcodeText3 at index
                // 3.
                if(i == 0)
                {
                    barcode_lst_4_class barcode_Lst_4 = new barcode_lst_4_class
                    {
                        text = FindResource("Nothing").ToString(),
                    };
                    Common.viewItems_barcode_lst_4.Add(barcode_Lst_4);
                }
                else
                {
                    barcode_lst_4_class barcode_Lst_4 = new barcode_lst_4_class
                    {
                        text = FindResource("BarcodeText").ToString() + i.ToString(),
                    };
                    Common.viewItems_barcode_lst_4.Add(barcode_Lst_4);
                }
                
            }

            // This list is cleared and refilled with exactly eight condition texts.
            Common.viewItems_barcode_lst_3.Clear();
            // The eight match conditions are indexed 0 to 7 in this order. Regex_Check selects
            // from this list by position, so do not reorder the cases.
            for (int i = 0; i < 8; i++)
            {
                // str would stay empty only through the default case, and the loop bound of 8
                // never reaches that case.
                string str = "";
                switch (i)
                {
                    case 0:
                        str = FindResource("ICCHI_Parfect").ToString();
                        break;
                    case 1:
                        str = FindResource("ICCHI_Bubun").ToString();
                        break;
                    case 2:
                        str = FindResource("ICCHI_SpellNumber").ToString();
                        break;
                    case 3:
                        str = FindResource("ICCHI_SpellPosition").ToString();
                        break;
                    case 4:
                        str = FindResource("ICCHI_Before").ToString();
                        break;
                    case 5:
                        str = FindResource("ICCHI_After").ToString();
                        break;
                    case 6:
                        str = FindResource("ICCHI_EnglishNumber").ToString();
                        break;
                    case 7:
                        str = FindResource("ICCHI_AfterEnglishNumber").ToString();
                        break;
                    default:
                        break;
                }
                barcode_lst_3_class barcode_Lst_3 = new barcode_lst_3_class
                {
                    text = str,
                };
                Common.viewItems_barcode_lst_3.Add(barcode_Lst_3);
            }

            // This loop adds the direct-value entry and TP barcodes 1 to 32. The two loops after
            // it append the Ether and registered entries without clearing, so all three loops must
            // run in this order.
            Common.viewItems_barcode_lst_2_TPBarcode.Clear();
            // The combined list has a fixed layout. Index 0 is a direct value, 1 to 32 are TP
            // barcodes, 33 to 42 are Ether barcodes and 43 to 52 are registered barcodes, 53
            // entries in all. Barcode_Data2_TPindex depends on this order.
            for (int i = 0; i < 32 + 1; i++)
            {
                // i = 0 takes the direct-value text and i = 1 to 32 take TPBarcode plus i, so
                // TPBarcode1 sits at index 1 and TPBarcode32 at index 32.
                if(i == 0)
                {
                    barcode_lst_2_TPBarcode_class barcode_Lst_2_TPBarcode = new barcode_lst_2_TPBarcode_class
                    {
                        text = FindResource("直接値_Sin").ToString(),
                    };
                    Common.viewItems_barcode_lst_2_TPBarcode.Add(barcode_Lst_2_TPBarcode);
                }
                else
                {
                    barcode_lst_2_TPBarcode_class barcode_Lst_2_TPBarcode = new barcode_lst_2_TPBarcode_class
                    {
                        text = FindResource("TPBarcode").ToString() + i.ToString(),
                    };
                    Common.viewItems_barcode_lst_2_TPBarcode.Add(barcode_Lst_2_TPBarcode);
                }
            }

            // The Ether names count from 1 although i starts at 0, so EtherBarcode1 lands at index
            // 33 and EtherBarcode10 at index 42.
            for (int i = 0; i < 10; i++)
            {
                barcode_lst_2_TPBarcode_class barcode_Lst_2_TPBarcode = new barcode_lst_2_TPBarcode_class
                {
                    text = FindResource("EtherBarcode").ToString() + (i+1).ToString(),
                };
                Common.viewItems_barcode_lst_2_TPBarcode.Add(barcode_Lst_2_TPBarcode);
            }

            // Registered entries use the same 1-based naming and land at indexes 43 to 52, which
            // completes the 53 entries.
            for (int i = 0; i < 10; i++)
            {
                barcode_lst_2_TPBarcode_class barcode_Lst_2_TPBarcode = new barcode_lst_2_TPBarcode_class
                {
                    text = FindResource("バーコード登録").ToString() + (i+1).ToString(),
                };
                Common.viewItems_barcode_lst_2_TPBarcode.Add(barcode_Lst_2_TPBarcode);
            }

            // Each row holds references to the combo lists filled above, so those lists must be
            // built before the rows. All rows share the same three list objects rather than copies
            // of them.
            Common.viewItems_barcode_lst.Clear();
            // One view row is built per barcode slot from g_Func_Barcode.Data. Barcode_Data must
            // be non-null because its Length fills the character count.
            for (int i = 0; i < Common.Bar_NUM; i++)
            {
                // Each row gets its own message object, so flagging one row's error leaves the
                // other rows unmarked.
                Err_Message_class Err_Message = new Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                // g_Func_Barcode.Data must hold at least Bar_NUM entries. The character count is
                // the text length turned into a string, so a Barcode_Data of "AB12" shows "4".
                barcode_lst_class barcode_Lst = new barcode_lst_class
                {
                    Func_barcode_lst_hedder_2_Text = FindResource("TEXT").ToString(),
                    Func_barcode_lst_hedder_3_Text = "　　" + FindResource("ICCHIJOUKEN").ToString() + "　　",
                    Func_barcode_lst_hedder_4_Text = "　　　　 " + FindResource("WHEREOUT").ToString() + " 　　　　",
                    Func_barcode_lst_1_Text = (i + 1).ToString(),
                    Func_barcode_lst_2_Text = Common.g_Func_Barcode.Data[i].Barcode_Data,
                    Func_barcode_lst_2_Cmb_selet = Common.g_Func_Barcode.Data[i].Barcode_Data2_index,
                    Func_barcode_lst_2_Cmb_selet2 = Common.g_Func_Barcode.Data[i].Barcode_Data2_index2,
                    Func_barcode_lst_2_Check1 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1,
                    Func_barcode_lst_2_Check2 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2,
                    Func_barcode_lst_2_Check3 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3,
                    Func_barcode_lst_2_Check4 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4,
                    Func_barcode_lst_2_Text2 = Common.g_Func_Barcode.Data[i].Barcode_Data2,
                    Func_barcode_lst_2_TPBarcode_Cmb_datacontext = Common.viewItems_barcode_lst_2_TPBarcode,
                    Func_barcode_lst_2_TPcmb_selet = Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex,
                    Func_barcode_lst_3_Cmb_datacontext = Common.viewItems_barcode_lst_3,
                    Func_barcode_lst_3_Cmb_selet = Common.g_Func_Barcode.Data[i].Regex_Check,
                    Func_barcode_lst_4_Cmb_datacontext = Common.viewItems_barcode_lst_4,
                    Func_barcode_lst_4_Cmb_selet = Common.g_Func_Barcode.Data[i].Barcode_Data4_index,
                    Func_barcode_lst_char_limit_Text = Common.g_Func_Barcode.Data[i].Barcode_Data.Length.ToString(),
                    Err = Err_Message
                };
                Common.viewItems_barcode_lst.Add(barcode_Lst);
            }

            // Twenty "Diff" slots are always added, whatever the number of barcode rows.
            for (int i = 0; i < 20; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("Diff").ToString(), Err_Message_Ene = false };
                // Because the list was cleared at the start, it ends with exactly twenty Diff
                // messages whatever it held before.
                Common.g_Err_Func.g_Err_Func_Barcode.Err.Add(Err_Message);
            }
        }

        /// <summary>
        /// 書出し時用に一致記号をクリアする
        /// </summary>
        public void Text_Set_Write_Err_Clear()
        {
            // Only the write list is cleared here. The single message below is appended to the
            // barcode list without clearing that list first.
            Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Clear();
            // Tree node 4 is reset here, the same node that Barcode_Err_Clear resets.
            Common.cTreeViewDatas[4].Set_Err(0);
                //エラーを固有にする
                Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                Common.g_Err_Func.g_Err_Func_Barcode.Err.Add(Err_Message);

            //行数文の差分を設ける
            for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message_Write = new Common.Err_Message_class() { Err_Message_Text = FindResource("Diff").ToString(), Err_Message_Ene = false };
                // The write list ends with one Diff message per entry in g_Func_Barcode.Write. An
                // empty Write list leaves it empty after the clear.
                Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Add(Err_Message_Write);
            }
        }

        /// <summary>
        /// バーコード書き込み専用のエラークリアを作成
        /// </summary>
        public void Barcode_Write_Err_Clear()
        {
            // This is the same per-row rebuild as above, but it marks tree node 6 instead of 4 and
            // leaves the barcode list untouched.
            Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Clear();
            // With Write holding 3 entries, the list ends with 3 Diff messages.
            Common.cTreeViewDatas[6].Set_Err(0);
            //行数文の差分を設ける
            for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message_Write = new Common.Err_Message_class() { Err_Message_Text = FindResource("Diff").ToString(), Err_Message_Ene = false };
                Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Add(Err_Message_Write);
            }
        }

        public void INIT_Err_Clear()
        {
            // The tree marker is reset before the message slots are rebuilt. The slot count is
            // fixed by INIT_Err_NUM.
            Common.cTreeViewDatas[7].Set_Err(0);
            Common.g_Err_Func.g_Err_Func_INIT.Err.Clear();
            for (int i = 0; i < Common.INIT_Err_NUM; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                // Each slot is a separate object with Err_Message_Ene false. If INIT_Err_NUM is
                // zero, the list stays empty after the clear.
                Common.g_Err_Func.g_Err_Func_INIT.Err.Add(Err_Message);
            }
        }
        /// <summary>
        /// This follows the same pattern as INIT_Err_Clear. Tree node 8 is reset, then the
        /// ONOFFroop list is cleared and refilled with ONOFFroop_Err_NUM new messages.
        /// </summary>
        public void ONOFFroop_Err_Clear()
        {
            Common.cTreeViewDatas[8].Set_Err(0);
            Common.g_Err_Func.g_Err_Func_ONOFFroop.Err.Clear();
            for (int i = 0; i < Common.ONOFFroop_Err_NUM; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                Common.g_Err_Func.g_Err_Func_ONOFFroop.Err.Add(Err_Message);
            }
        }

        /// <summary>
        /// This follows the same pattern for the HardTima list and tree node 9, sized by
        /// Hardtima_Err_NUM.
        /// </summary>
        public void Hardtima_Err_Clear()
        {
            Common.cTreeViewDatas[9].Set_Err(0);
            Common.g_Err_Func.g_Err_Func_HardTima.Err.Clear();
            for (int i = 0; i < Common.Hardtima_Err_NUM; i++)
            {
                //エラーを固有にする
                Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                Common.g_Err_Func.g_Err_Func_HardTima.Err.Add(Err_Message);
            }
        }

        /// <summary>
        /// Every signal box of every kind is returned to the neutral #F7F7F7 border, one unit
        /// thick, which removes any error highlight.
        /// </summary>
        public void Memo_Err_Clear()
        {
            // Each loop covers one signal kind from index 0 up to that kind's count in CommonData,
            // so each signal array must hold at least that many boxes or the indexer throws.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                // Colour and thickness are reset together, so a box that was given a wider border
                // returns to a one-unit border as well as the neutral colour.
                m_CommonData.signalIN[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalIN[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                m_CommonData.signalOUT[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalOUT[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                m_CommonData.signalFLAG[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalFLAG[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                m_CommonData.signalTP[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalTP[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                m_CommonData.signalETHER[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalETHER[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                m_CommonData.signalMulti[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalMulti[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                m_CommonData.signalTIMER[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalTIMER[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                m_CommonData.signalCOUNTER[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalCOUNTER[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                m_CommonData.signalFREE[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalFREE[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                m_CommonData.signalSERIAL[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalSERIAL[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                m_CommonData.signalJIKOKU[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalJIKOKU[i].BorderThick = new Thickness(1);
            }
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                m_CommonData.signalTPJIKOKU[i].BorderColor = CustomInputBox.ColorChange_Html("#F7F7F7");
                m_CommonData.signalTPJIKOKU[i].BorderThick = new Thickness(1);
            }
        }

        public void MainTab_Err_Clear()
        {
            // Flags are reset in place rather than the list being cleared, so the number of tabs
            // is preserved for the bindings.
            if (m_CommonData.Tab_err_color.Count == 0) return;
            // Every flag is overwritten with false by index and the list keeps its count, so three
            // tabs stay as three false entries.
            for (int i = 0; i < m_CommonData.Tab_err_color.Count; i++)
            {
                m_CommonData.Tab_err_color[i] = false;
            }
        }

        /// <summary>
        /// Works like Serial_Err_Clear. A tag above 9000, including the default, rebuilds every
        /// clock entry and child node, and any other tag rebuilds only that one.
        /// </summary>
        public void Clock_Err_Clear(int tag = 9999)
        {
            //すべて消去
            if (tag > 9000)
            {
                //配列の数だけエラーを張る
                Common.g_Err_Func.g_Err_Func_Clock.Clear();
                // The parent clock node is reset before the children and entries are rebuilt.
                Common.cTreeViewDatas[10].Set_Err(0);
                // Clock children are indexed without an offset, unlike the serial tree.
                for (int i = 0; i < Common.Clock_NUM; i++)
                {
                    (Common.cTreeViewDatas[10].Func_tree_childoren as List<Common.CTreeViewData>)[i].Set_Err(0);
                    // The list was cleared before this loop, so the entry added in pass i is at
                    // index i, which the inner loop writes through.
                    G_Err_Func_Clock Clock_Err_Func = new G_Err_Func_Clock();
                    Common.g_Err_Func.g_Err_Func_Clock.Add(Clock_Err_Func);
                    //配列の数だけエラーを張る
                    for (int j = 0; j < Common.Clock_Err_NUM; j++)
                    {
                        //エラーを固有にする
                        Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err.Add(Err_Message);
                    }
                }
            }
            else
            {
                (Common.cTreeViewDatas[10].Func_tree_childoren as List<Common.CTreeViewData>)[tag].Set_Err(0);
                // Here tag indexes both the child list and g_Err_Func_Clock directly, so tag 2
                // resets child 2 and replaces entry 2. Both lists must hold more than tag entries.
                G_Err_Func_Clock Clock_Err_Func = new G_Err_Func_Clock();
                //エラー消去
                Common.g_Err_Func.g_Err_Func_Clock.Remove(Common.g_Err_Func.g_Err_Func_Clock[tag]);
                // Inserting at tag right after the removal keeps the list length and the positions
                // of the other clocks unchanged.
                Common.g_Err_Func.g_Err_Func_Clock.Insert(tag, Clock_Err_Func);
                //配列の数だけエラーを張る
                for (int j = 0; j < Common.Clock_Err_NUM; j++)
                {
                    //エラーを固有にする
                    Common.Err_Message_class Err_Message = new Common.Err_Message_class() { Err_Message_Text = FindResource("※エラーがあります").ToString(), Err_Message_Ene = false };
                    // The fresh entry is filled with Clock_Err_NUM messages, matching the full
                    // rebuild.
                    Common.g_Err_Func.g_Err_Func_Clock[tag].Err.Add(Err_Message);
                }
            }
        }

        private bool ProgramData_Check()
        {
            bool bRet = false;

            for (int i = 0; i < Common.OUT_NUM; i++)
            {
                ProgramData programdata = m_CommonData.programOutData[i];
                if (programdata.Enable == true)
                {
                }
            }
            return bRet;
        }

        /// <summary>
        /// プログラムにメモを書込
        /// </summary>
        /// <returns>True=正常 False=異常</returns>
        private bool Write_Pro_MEMO()
        {
            // Opens the device, sends with Send_0HA and closes it again. The result is false if
            // the open fails, the send fails or anything throws.
            bool bRet = true;

            try
            {
                // Ready_USB needs the window handle, so it runs on the UI thread. Invoke is
                // synchronous, which means bRet and usbAble are already set when the call returns.
                Dispatcher.Invoke(new Action(() =>
                {
                    // usbAble is static, so the opened state is shared by every read and write
                    // routine, and only one transfer should run at a time.
                    usbAble = false;
                    // Ready_USB receives the window handle. On failure the lambda returns early
                    // with usbAble false, so the finally block does not try to close a handle.
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    usbAble = true;
                })
                );


                // bRet is captured by the lambda, so this reads the value left by the dispatcher
                // call that has just finished.
                if (bRet == false)
                {
                    return bRet;
                }

                bRet = true;
                usbAble = true;

                // Send_0HA runs on the calling thread, outside the dispatcher, while the device is
                // held open.
                if (Common.ctrlUsbDevice.Send_0HA() == false)
                {
                    bRet = false;
                    return bRet;
                }

            }
            catch (Exception e)
            {
                // Any exception is shown in a message box and turned into a false result, and the
                // finally block still runs afterwards.
                MessageBox.Show(e.Message);
                bRet = false;
            }
            finally
            {
                // The device is closed only if Ready_USB succeeded. The close also runs through
                // the dispatcher, on the same thread that opened it.
                if (usbAble)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }));
                }
            }
            // This is true only when both the open and the send succeeded.
            return bRet;
        }

        /// <summary>
        /// プログラムからメモを読出
        /// </summary>
        /// <returns>True=正常 False=異常</returns>
        private bool Read_Pro_MEMO()
        {
            // Opens the device, reads with Read_0HB and closes it again, returning false on any
            // failure or exception.
            bool bRet = true;

            try
            {
                // The handle is opened on the UI thread, which keeps it on the same thread as the
                // close in finally.
                Dispatcher.Invoke(new Action(() =>
                {
                    usbAble = false;
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    usbAble = true;
                })
                );

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = true;

                // Read_0HB runs on the calling thread, between the dispatcher open and the
                // dispatcher close.
                if (Common.ctrlUsbDevice.Read_0HB() == false)
                {
                    bRet = false;
                    return bRet;
                }

                // Progress is set to its end value only after a successful read.
                m_CommonData.Progress = m_CommonData.UnitEnd + m_CommonData.UnitMax;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                bRet = false;
            }
            finally
            {
                // Here the usbAble test sits inside the dispatcher call, so the test and the close
                // run together on the UI thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    if (usbAble == true)
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }
                }));
            }
            return bRet;
        }

        /// <summary>
        /// プログラムデータを読出
        /// </summary>
        /// <returns>True=正常 False=異常</returns>
        private bool Read_Pro_PARA()
        {
            // Opens the device, runs the parameter reads in a fixed order and closes it again. Any
            // failed step returns false at once, and finally still closes the handle.
            bool bRet = true;

            try
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    usbAble = false;
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    usbAble = true;
                })
                );

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = true;


                // The reads go in pairs. LD is read only after FB succeeds and LF only after CB
                // succeeds, and any failure stops the sequence and returns false.
                if (Common.ctrlUsbDevice.Read_0FB() == false)
                {
                    bRet = false;
                    return bRet;
                }
                else
                {
                    if (Common.ctrlUsbDevice.Read_0LD() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }

                // CB is tried only after FB and LD have both succeeded, so a failure in the first
                // pair skips every later read.
                if (Common.ctrlUsbDevice.Read_0CB() == false)
                {
                    bRet = false;
                    return bRet;
                }
                else
                {
                    if (Common.ctrlUsbDevice.Read_0LF() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }

                //ver1.3からTPバーコードの分岐コードに対応
                if (1.3 <= g_CTVer[0])
                {
                    // Read_0FE is an extra step taken only when g_CTVer[0] is at least 1.3. Below
                    // that value the method succeeds after the two pairs alone.
                    if (Common.ctrlUsbDevice.Read_0FE() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }

                // Progress reaches UnitEnd plus UnitMax only when every read has succeeded.
                m_CommonData.Progress = m_CommonData.UnitEnd + m_CommonData.UnitMax;

            }
            catch (Exception err)
            {
                bRet = false;
                // The error box is shown on the application dispatcher because this method can be
                // running off the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Unlike the memo routines, this method reports the error with
                    // MessageBox_Ex_Window rather than MessageBox.Show.
                    MessageBox_Ex_Window(1, 0, err.Message);
                });
            }
            finally
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    if (usbAble == true)
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }
                }));
            }
            return bRet;
        }

        /// <summary>
        /// The result has one list per program row, with the outputs first and the flags after
        /// them. An empty inner list means the row has no errors.
        /// </summary>
        private List<List<int>> ProgramCheck()
        {
            // The output rows are added first, so index i of the result is output row i and index
            // Common.OUT_NUM + j is flag row j.
            List<List<int>> ramList = new List<List<int>>();

            //プログラムリストの出力部のエラーチェックを行う。
            for (int i = 0; i < Common.OUT_NUM; i++)
            {
                // g_Err_Program must hold at least OUT_NUM plus FLG_NUM entries, one for each row
                // checked.
                ramList.Add(ProgramCheck_One(m_CommonData.programOutData[i], Common.g_Err_Func.g_Err_Program[i]));
            }

            //プログラムリストのフラグ部のエラーチェックを行う。
            for (int i = 0; i < Common.FLG_NUM; i++)
            {
                // Flag rows share g_Err_Program with the outputs, so their error slots start at
                // OUT_NUM.
                ramList.Add(ProgramCheck_One(m_CommonData.programFlgData[i], Common.g_Err_Func.g_Err_Program[i + CommonData.OUT_NUM]));
            }

            return ramList;
        }

        /// <summary>
        /// This returns error codes for a single row. Rows that are disabled are never checked.
        /// </summary>
        private List<int> _ProgramCheck_One(ProgramData programData)
        {
            // Codes are appended in the order the checks run, so one row can yield several codes,
            // and the same code can appear more than once.
            List<int> ramList = new List<int>();

            // A disabled row returns an empty list, which looks the same as an enabled row that
            // passed every check.
            if (programData.Enable == false)
            {
                return ramList;
            }

            //ファンク_1の選択チェック
            if (programData.selItemOnItem1.nType == 1
                || programData.selItemOnItem1.nType == 2
                || programData.selItemOnItem1.nType == 3
                || programData.selItemOnItem1.nType == 4
                || programData.selItemOnItem1.nType == 6
                || programData.selItemOnItem1.nType == 7
                || programData.selItemOnItem1.nType == 8
                || programData.selItemOnItem1.nType == 9)
            {
                //入力信号ファンクションの場合
                bool bData = false;
                // The payload type is checked by its runtime name. Only an Int32 equal to 1 or 2
                // counts as a valid symbol, and any other type or value is an error.
                if (programData.selItemOnItem1.nData.GetType().Name == "Int32")
                {
                    // The cast runs only after the type name matched Int32, so the unboxing cannot
                    // fail. A value of 2 passes, while 0 or a boxed long adds
                    // g_Err_Func_erroneous_symbol. A null nData would throw at GetType instead of
                    // adding a code.
                    if ((int)programData.selItemOnItem1.nData == 1
                        ||
                        (int)programData.selItemOnItem1.nData == 2)
                    {
                        bData = true;
                    }
                }

                if (bData == false)
                {
                    ramList.Add(g_Err_Func_erroneous_symbol);// 間違った記号
                }
            }
            else if (programData.selItemOnItem1.nType == 10
                || programData.selItemOnItem1.nType == 11
                || programData.selItemOnItem1.nType == 13)
            {
                //値設定ファンクションの場合
                bool bData = false;
                // Clock, timer and counter items need a ValueData payload. The error code that is
                // added depends on which of the three is selected.
                if (programData.selItemOnItem1.nData.GetType().Name == "ValueData")
                {
                    bData = true;
                }
                if (bData == false)
                {
                    if (programData.selItemOnItem1.nType == 10)
                    {
                        ramList.Add(g_Err_Func_nothing_Clock_data);// クロックデータなし
                    }
                    else if (programData.selItemOnItem1.nType == 11)
                    {
                        ramList.Add(g_Err_Func_nothing_timer_data);//タイマ値データなし
                    }
                    else if (programData.selItemOnItem1.nType == 13)
                    {
                        ramList.Add(g_Err_Func_nothing_counter_data);//カウンタ値データなし
                    }
                }
            }
            else if (programData.selItemOnItem1.nType == 15)
            {
                //Barcodeファンクションの場合
                bool bData = false;
                // For a BarcodeData payload with Symbol 1 and both values of Type 0, Value1 must
                // not exceed Value2, so 3 and 5 pass while 5 and 3 add
                // g_Err_Func_nothing_selction. Any other BarcodeData passes, and a payload of
                // another type fails.
                if (programData.selItemOnItem1.nData.GetType().Name == "BarcodeData")
                {
                    BarcodeData bData2 = (BarcodeData)programData.selItemOnItem1.nData;
                    //一致データ版のチェックの場合にデータが正しいか確認する
                    if (bData2.Symbol == 1&& bData2.Value1.Type == 0 && bData2.Value2.Type == 0)
                    {
                        // Equal values pass, because only a Value1 strictly greater than Value2
                        // fails.
                        if (bData2.Value1.Value > bData2.Value2.Value)
                        {
                            bData = false;
                        }
                        else
                        {
                            bData = true;
                        }
                    }
                    else
                    {
                        bData = true;
                    }
                }

                if (bData == false)
                {
                    ramList.Add(g_Err_Func_nothing_selction);// 間違った記号
                }
            }
            else if (programData.selItemOnItem1.nType == 0)
            {
                // Type 0 means that nothing is selected for the first item, and it is reported as
                // code 16.
                ramList.Add(16);// 未設定
            }

            //コネクタの選択チェック
            if (programData.selItemOnConnect.nType != 0)
            {
                //2項目の未設定
                if (programData.selItemOnItem2.nType == 0)
                {
                    // A nonzero on-connector type with item 2 at type 0 adds g_Err_Func_ng2_item2.
                    ramList.Add(g_Err_Func_ng2_item2);// 未設定
                }

            }
            else
            {
                //2項目の未設定
                if (programData.selItemOnConnect.nType == 0 && programData.selItemOnItem2.nType != 0)
                {
                    // Inside this branch the connector type is already zero, so the test reduces
                    // to item 2 being set while no connector is chosen.
                    ramList.Add(g_Err_Func_ng2_item2_NOTHING);// 未設定
                }
            }


            //ファンク_2の選択チェック
            if (programData.selItemOnItem2.nType == 1
                || programData.selItemOnItem2.nType == 2
                || programData.selItemOnItem2.nType == 3
                || programData.selItemOnItem2.nType == 4
                || programData.selItemOnItem2.nType == 6
                || programData.selItemOnItem2.nType == 7
                || programData.selItemOnItem2.nType == 8
                || programData.selItemOnItem2.nType == 9)
            {
                //入力信号ファンクションの場合
                bool bData = false;
                // Item 2 uses the same Int32 1-or-2 rule as item 1 and reports
                // g_Err_Func_ng2_item2, the same code used when item 2 is missing.
                if (programData.selItemOnItem2.nData.GetType().Name == "Int32")
                {
                    if ((int)programData.selItemOnItem2.nData == 1
                        ||
                        (int)programData.selItemOnItem2.nData == 2)
                    {
                        bData = true;
                    }
                }

                if (bData == false)
                {
                    ramList.Add(g_Err_Func_ng2_item2);// 間違った記号
                }
            }


            //ファンク_1-2の選択チェック

            if (programData.selItemOffItem1.nType == 2
                || programData.selItemOffItem1.nType == 3
                || programData.selItemOffItem1.nType == 4
                || programData.selItemOffItem1.nType == 6
                || programData.selItemOffItem1.nType == 8
                || programData.selItemOffItem1.nType == 13
                || programData.selItemOffItem1.nType == 12
                || programData.selItemOffItem1.nType == 5
                || programData.selItemOffItem1.nType == 16
                || programData.selItemOffItem1.nType == 17)
            {
                //入力信号ファンクションの場合
                bool bData = false;
                // The off item accepts a different type set, which includes 5, 12, 13, 16 and 17.
                // It applies the same Int32 1-or-2 rule and reports
                // g_Err_Func_against_erroneous_symbol.
                if (programData.selItemOffItem1.nData.GetType().Name == "Int32")
                {
                    if ((int)programData.selItemOffItem1.nData == 1
                        ||
                        (int)programData.selItemOffItem1.nData == 2)
                    {
                        bData = true;
                    }
                }

                if (bData == false)
                {
                    ramList.Add(g_Err_Func_against_erroneous_symbol);// 間違った記号
                }
            }

            // These combinations of off type and on type are rejected and reported with the same
            // symbol error code.
            if (programData.selItemOffItem1.nType == 16)
            {
                // Off type 16 with on type 15 adds the symbol code again, so if the off payload is
                // also not an Int32 of 1 or 2, the row carries that code twice.
                if(programData.selItemOnItem1.nType == 15)
                {
                    ramList.Add(g_Err_Func_against_erroneous_symbol);
                }
            }
            // This starts a separate if chain, so off type 16 is handled above and this chain only
            // tests 17 and 14. Off type 14 is not in the symbol set, so it reaches only the check
            // against on type 14.
            if (programData.selItemOffItem1.nType == 17)
            {
                if (programData.selItemOnItem1.nType == 13)
                {
                    ramList.Add(g_Err_Func_against_erroneous_symbol);
                }
            }
            else if (programData.selItemOffItem1.nType == 14)
            {
                if (programData.selItemOnItem1.nType == 14)
                {
                    ramList.Add(g_Err_Func_against_erroneous_symbol);
                }
            }

            //コネクタの選択チェック
            if (programData.selItemOffConnect.nType != 0)
            {
                //2項目の未設定
                if (programData.selItemOffItem2.nType == 0)
                {
                    // This mirrors the on-side connector checks and reports the against codes
                    // instead.
                    ramList.Add(g_Err_Func_against_item2);// NG未設定
                }

            }
            else
            {
                //2項目の未設定
                if (programData.selItemOffConnect.nType == 0 && programData.selItemOffItem2.nType != 0)
                {
                    // A zero off-connector type with a nonzero off item 2 adds
                    // g_Err_Func_against_item2_NOTHING.
                    ramList.Add(g_Err_Func_against_item2_NOTHING);// NG未設定
                }
            }
            // The list holds the codes from every check that failed and is empty when the enabled
            // row passed all of them.
            return ramList;
        }
    }
}
