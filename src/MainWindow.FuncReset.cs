/*
 * Rebuilds the per-function settings held by the main window to their starting values, along with
 * the communication, cycle, calculation-time and keyboard-layout settings in m_CommonData. The
 * list-based resets share one convention. A tag above 9000 clears the list and refills it with the
 * full count of fresh entries taken from Common. Any other tag replaces only the entry at that
 * index, keeping the list length. Methods that assign a new object to their parameter leave the
 * caller's object untouched, so callers must store the returned value; the communication clears
 * are layered, with EtherPameterClear doing everything and the smaller clears covering parts of
 * it.
 */
using static WelvaVia.Common;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region リセット
        //タイム
        public List<G_Func_Tima> Tima_Reset(int tag, List<G_Func_Tima> g_Func_Tima)
        {
            // A tag above 9000 resets every timer slot. Tag 9000 and below is treated as a single
            // slot index, so it must be from 0 to Count-1 or the indexer on the Remove line throws
            // ArgumentOutOfRangeException.
            if (tag > 9000)
            {
                // Clearing first means the rebuilt list always ends with exactly Common.Tima_NUM
                // entries, whatever its length was before; with Tima_NUM of 0 it is left empty.
                g_Func_Tima.Clear();
                for (int ii = 0; ii < Common.Tima_NUM; ii++)
                {
                    G_Func_Tima G_Func_Tima_Data = new G_Func_Tima();

                    // The unit is whatever a freshly built G_Func_Tima carries, so the label
                    // follows the constructor's default: 0 picks the "sec" resource, 1 "min" and 2
                    // "hour". Any other value leaves Main_str as constructed. FindResource throws
                    // if the key is not found in the resources reachable from this window.
                    switch (G_Func_Tima_Data.Unit)
                    {

                        case 0:
                            G_Func_Tima_Data.Set_Text.Main_str = FindResource("sec").ToString();
                            break;
                        case 1:
                            G_Func_Tima_Data.Set_Text.Main_str = FindResource("min").ToString();
                            break;
                        case 2:
                            G_Func_Tima_Data.Set_Text.Main_str = FindResource("hour").ToString();
                            break;
                    }

                    G_Func_Tima_CountData G_Func_Tima_CountData_Data = new G_Func_Tima_CountData();
                    G_Func_Tima_ResetData G_Func_Tima_ResetData_Data = new G_Func_Tima_ResetData();
                    // Each slot gets one count entry and one reset entry, so index 0 of Count_Data
                    // and Reset_Data exists after a reset, given that a fresh G_Func_Tima starts
                    // with these lists empty.
                    G_Func_Tima_Data.Count_Data.Add(G_Func_Tima_CountData_Data);
                    G_Func_Tima_Data.Reset_Data.Add(G_Func_Tima_ResetData_Data);
                    g_Func_Tima.Add(G_Func_Tima_Data);
                }
            }
            else
            {
                // Builds one replacement slot with the same defaults as a single pass of the loop
                // above.
                G_Func_Tima G_Func_Tima_Data = new G_Func_Tima();

                switch (G_Func_Tima_Data.Unit)
                {

                    case 0:
                        G_Func_Tima_Data.Set_Text.Main_str = FindResource("sec").ToString();
                        break;
                    case 1:
                        G_Func_Tima_Data.Set_Text.Main_str = FindResource("min").ToString();
                        break;
                    case 2:
                        G_Func_Tima_Data.Set_Text.Main_str = FindResource("hour").ToString();
                        break;
                }

                G_Func_Tima_CountData G_Func_Tima_CountData_Data = new G_Func_Tima_CountData();
                G_Func_Tima_ResetData G_Func_Tima_ResetData_Data = new G_Func_Tima_ResetData();
                G_Func_Tima_Data.Count_Data.Add(G_Func_Tima_CountData_Data);
                G_Func_Tima_Data.Reset_Data.Add(G_Func_Tima_ResetData_Data);
                // List.Remove drops the first element equal to the one at tag, and Insert puts the
                // new slot back at tag. With distinct entries this swaps the slot in place, so the
                // list length and every other index stay the same. Example: with 5 slots and tag
                // 2, slot 2 is replaced and slots 0, 1, 3 and 4 keep their positions.
                g_Func_Tima.Remove(g_Func_Tima[tag]);
                g_Func_Tima.Insert(tag, G_Func_Tima_Data);
            }
            // Returns the same list instance that was passed in, now changed in place.
            return g_Func_Tima;
        }

        //カウンタ
        public List<G_Func_Counta> Counta_Reset(int tag, List<G_Func_Counta> g_Func_Counta)
        {
            // Same tag convention as Tima_Reset: above 9000 rebuilds all Common.Counta_NUM
            // counters, otherwise only the counter at index tag.
            if (tag > 9000)
            {

                g_Func_Counta.Clear();
                for (int ii = 0; ii < Common.Counta_NUM; ii++)
                {
                    G_Func_Counta G_Func_Counta_Item = new G_Func_Counta();

                    // Each counter gets Common.Counta_Data entries in INDEC_Data, each starting
                    // with Chenge_Num 1.
                    for (int j = 0; j < Common.Counta_Data; j++)
                    {
                        G_Func_Counta_Data G_Func_Counta_INDEC_Data = new G_Func_Counta_Data();
                        G_Func_Counta_INDEC_Data.Chenge_Num = 1;
                        G_Func_Counta_Item.INDEC_Data.Add(G_Func_Counta_INDEC_Data);
                    }


                    // A single entry with Chenge_Num 0 goes into RES_Data, kept apart from the
                    // INDEC list, so a reset counter has one RES element when a fresh
                    // G_Func_Counta starts with RES_Data empty.
                    G_Func_Counta_Data G_Func_Counta_RES_Data = new G_Func_Counta_Data();
                    G_Func_Counta_RES_Data.Chenge_Num = 0;
                    G_Func_Counta_Item.RES_Data.Add(G_Func_Counta_RES_Data);
                    g_Func_Counta.Add(G_Func_Counta_Item);
                }
            }
            else
            {
                // Single-slot path: builds the same structure as one pass of the loop above and
                // swaps it in at tag.
                G_Func_Counta G_Func_Counta_Item = new G_Func_Counta();
                for (int j = 0; j < Common.Counta_Data; j++)
                {
                    G_Func_Counta_Data G_Func_Counta_INDEC_Data = new G_Func_Counta_Data();
                    G_Func_Counta_INDEC_Data.Chenge_Num = 1;
                    G_Func_Counta_Item.INDEC_Data.Add(G_Func_Counta_INDEC_Data);
                }
                G_Func_Counta_Data G_Func_Counta_RES_Data = new G_Func_Counta_Data();
                G_Func_Counta_RES_Data.Chenge_Num = 0;
                G_Func_Counta_Item.RES_Data.Add(G_Func_Counta_RES_Data);
                // Remove then Insert at the same index keeps the positions of the other counters;
                // a tag outside 0 to Count-1 throws from the indexer.
                g_Func_Counta.Remove(g_Func_Counta[tag]);
                g_Func_Counta.Insert(tag, G_Func_Counta_Item);
            }
            return g_Func_Counta;
        }

        //マルチ
        public List<G_Func_Multi> Multi_Reset(int tag, List<G_Func_Multi> g_Func_Multi)
        {
            // Rebuilds all Common.Multi_NUM entries when tag is above 9000; otherwise only the
            // entry at tag.
            if (tag > 9000)
            {
                g_Func_Multi.Clear();
                for (int ii = 0; ii < Common.Multi_NUM; ii++)
                {
                    G_Func_Multi G_Func_Multi_Data = new G_Func_Multi();
                    // Each pass adds one FLG row, but only passes with j below Common.IN_NUM add
                    // IN and OUT rows. IN and OUT therefore end with the smaller of IN_NUM and
                    // FLG_NUM rows, and FLG with FLG_NUM rows. Example: IN_NUM 4 and FLG_NUM 8
                    // give 4 IN, 4 OUT and 8 FLG rows.
                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        Multi_select Data_IN = new Multi_select();
                        Multi_select Data_OUT = new Multi_select();
                        Multi_select Data_FLG = new Multi_select();

                        if (j < Common.IN_NUM)
                        {
                            // Reading Data_IN[j] right after Add relies on the list starting
                            // empty, so the j-th Add lands at index j; the same holds for Data_OUT
                            // and Data_FLG.
                            G_Func_Multi_Data.Data_IN.Add(Data_IN);
                            G_Func_Multi_Data.Data_IN[j].Func_multi_select_row_Rbtn1_Check = true;
                            // Row labels are 1-based: j 0 gives "1" and j 3 gives "4". Each row
                            // starts with its first radio button checked.
                            G_Func_Multi_Data.Data_IN[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();
                            
                            G_Func_Multi_Data.Data_OUT.Add(Data_OUT);
                            G_Func_Multi_Data.Data_OUT[j].Func_multi_select_row_Rbtn1_Check = true;
                            G_Func_Multi_Data.Data_OUT[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();
                        }


                        G_Func_Multi_Data.Data_FLG.Add(Data_FLG);
                        G_Func_Multi_Data.Data_FLG[j].Func_multi_select_row_Rbtn1_Check = true;
                        G_Func_Multi_Data.Data_FLG[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();

                    }
                    g_Func_Multi.Add(G_Func_Multi_Data);
                }
            }
            else
            {
                // The single-slot path builds the same rows as the loop above. It also sets
                // Func_multi_select_row_Rbtn1_Index to 0 on each IN, OUT and FLG row.
                G_Func_Multi G_Func_Multi_Data = new G_Func_Multi();
                for (int j = 0; j < Common.FLG_NUM; j++)
                {
                    Multi_select Data_IN = new Multi_select();
                    Multi_select Data_OUT = new Multi_select();
                    Multi_select Data_FLG = new Multi_select();

                    if (j < Common.IN_NUM)
                    {
                        G_Func_Multi_Data.Data_IN.Add(Data_IN);
                        G_Func_Multi_Data.Data_IN[j].Func_multi_select_row_Rbtn1_Check = true;
                        G_Func_Multi_Data.Data_IN[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();

                        G_Func_Multi_Data.Data_IN[j].Func_multi_select_row_Rbtn1_Index = 0;
                        G_Func_Multi_Data.Data_OUT.Add(Data_OUT);
                        G_Func_Multi_Data.Data_OUT[j].Func_multi_select_row_Rbtn1_Check = true;
                        G_Func_Multi_Data.Data_OUT[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();

                        G_Func_Multi_Data.Data_OUT[j].Func_multi_select_row_Rbtn1_Index = 0;
                    }

                    G_Func_Multi_Data.Data_FLG.Add(Data_FLG);
                    G_Func_Multi_Data.Data_FLG[j].Func_multi_select_row_Rbtn1_Check = true;
                    G_Func_Multi_Data.Data_FLG[j].Func_multi_select_row_lbl1_Text = (j + 1).ToString();

                    G_Func_Multi_Data.Data_FLG[j].Func_multi_select_row_Rbtn1_Index = 0;
                }
                // Swaps the rebuilt entry in at index tag, leaving the list length and the other
                // entries in place.
                g_Func_Multi.Remove(g_Func_Multi[tag]);
                g_Func_Multi.Insert(tag, G_Func_Multi_Data);
            }
            return g_Func_Multi;
        }


        //フリー
        public List<G_Func_Free> Free_Reset(int tag, List<G_Func_Free> g_Func_Free)
        {
            // Same convention: above 9000 rebuilds all Common.Free_NUM entries, otherwise it
            // replaces only the one at tag.
            if (tag > 9000)
            {
                g_Func_Free.Clear();
                for (int ii = 0; ii < Common.Free_NUM; ii++)
                {
                    G_Func_Free G_Func_Free_Item = new G_Func_Free();
                    // Each entry gets Common.Free_free_Num buttons, added in order.
                    for (int jj = 0; jj < Common.Free_free_Num; jj++)
                    {
                        G_Func_Free_Data G_Func_Free_Data_Data = new G_Func_Free_Data();
                        // (jj + 1) % 3 cycles the button Tag through 0, 1 and 2. jj 0 gives Tag 0,
                        // jj 1 gives 1, jj 2 gives 2, and jj 3 starts again at 0, which equals jj
                        // % 3 for non-negative jj. Every button's Name is the "Hyphen" resource
                        // whichever branch runs.
                        if ((jj + 1) % 3 == 1)
                        {
                            G_Func_Free_Data_Data.Tag = 0;
                            G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                        }
                        else if ((jj + 1) % 3 == 2)
                        {
                            G_Func_Free_Data_Data.Tag = 1;
                            G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                        }
                        else if ((jj + 1) % 3 == 0)
                        {
                            G_Func_Free_Data_Data.Tag = 2;
                            G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                        }
                        G_Func_Free_Item.Btn.Add(G_Func_Free_Data_Data);
                    }
                    g_Func_Free.Add(G_Func_Free_Item);
                }
            }
            else
            {
                G_Func_Free G_Func_Free_Item = new G_Func_Free();
                for (int jj = 0; jj < Common.Free_free_Num; jj++)
                {
                    G_Func_Free_Data G_Func_Free_Data_Data = new G_Func_Free_Data();
                    // Same 0, 1, 2 Tag cycle as the full reset, so buttons 0, 3, 6 and so on share
                    // Tag 0.
                    if ((jj + 1) % 3 == 1)
                    {
                        G_Func_Free_Data_Data.Tag = 0;
                        G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                    }
                    else if ((jj + 1) % 3 == 2)
                    {
                        G_Func_Free_Data_Data.Tag = 1;
                        G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                    }
                    else if ((jj + 1) % 3 == 0)
                    {
                        G_Func_Free_Data_Data.Tag = 2;
                        G_Func_Free_Data_Data.Name = FindResource("Hyphen").ToString();
                    }
                    G_Func_Free_Item.Btn.Add(G_Func_Free_Data_Data);
                }
                // Replaces the entry at tag in place; the indexer throws if tag is not a valid
                // index.
                g_Func_Free.Remove(g_Func_Free[tag]);
                g_Func_Free.Insert(tag, G_Func_Free_Item);
            }
            return g_Func_Free;
        }

        //シリアル設定
        public G_Func_Serial_Set Serial_Set_Reset(G_Func_Serial_Set g_Func_Serial_Set)
        {
            // Assigning to the parameter only changes the local copy of the reference. The
            // caller's object is untouched, and the caller must keep the returned fresh instance.
            g_Func_Serial_Set = new G_Func_Serial_Set();
            return g_Func_Serial_Set;
        }

        //シリアル
        public List<G_Func_Serial> Serial_Reset(int tag, List<G_Func_Serial> g_Func_Serial)
        {
            // Above 9000 refills the list with Common.Serial_NUM default-constructed entries;
            // otherwise only the entry at tag is replaced.
            if (tag > 9000)
            {
                g_Func_Serial.Clear();
                for (int ii = 0; ii < Common.Serial_NUM; ii++)
                {
                    G_Func_Serial G_Func_Serial_Data = new G_Func_Serial();
                    g_Func_Serial.Add(G_Func_Serial_Data);
                }
            }
            else
            {
                G_Func_Serial G_Func_Serial_Data = new G_Func_Serial();
                // Remove then Insert at tag keeps the list length and the positions of the other
                // entries.
                g_Func_Serial.Remove(g_Func_Serial[tag]);
                g_Func_Serial.Insert(tag, G_Func_Serial_Data);
            }

            return g_Func_Serial;
        }

        //バーコード文字代入
        public G_Func_Barcode BarcodeTxt_Reset(G_Func_Barcode g_Func_Barcode)
        {
            // Works on the passed object in place: only Data is rebuilt, with Common.Bar_NUM
            // default entries, and the same instance is returned. A null argument throws
            // NullReferenceException here.
            g_Func_Barcode.Data.Clear();
            for (int ii = 0; ii < Common.Bar_NUM; ii++)
            {
                G_Func_Barcode_Data G_Func_Barcode_Data_Data = new G_Func_Barcode_Data();
                g_Func_Barcode.Data.Add(G_Func_Barcode_Data_Data);
            }
            return g_Func_Barcode;
        }


        //バーコードテキスト、デバイスメモリ対象
        public G_Func_Barcode Text_Set_Reset(G_Func_Barcode g_Func_Barcode)
        {
            // Rebuilds only the Write list and the two ClearData objects, leaving Data and
            // CutDatas as they are; the object is changed in place and returned.
            g_Func_Barcode.Write.Clear();

            // Write ends with exactly CommonData.BARCODE_WRITE_NUM fresh entries.
            for (int ii = 0; ii < CommonData.BARCODE_WRITE_NUM; ii++)
            {
                G_Func_Barcode_ClearData G_Func_Barcode_Write_Data = new G_Func_Barcode_ClearData();
                g_Func_Barcode.Write.Add(G_Func_Barcode_Write_Data);
            }
            g_Func_Barcode.ClearData_BarcodeText = new G_Func_Barcode_ClearData();
            g_Func_Barcode.ClearData_WriteValue = new G_Func_Barcode_ClearData();
            return g_Func_Barcode;
        }



        //バーコードその他
        public G_Func_Barcode BarcodeOther_Reset(G_Func_Barcode g_Func_Barcode)
        {
            // Resets the timeout, KaigouCode, end code and cut settings in place, leaving Data and
            // Write alone.
            g_Func_Barcode.Barcode_Timeout = Common.D_DEF_BAR_WAITTIME;
            g_Func_Barcode.KaigouCode = 1;
            g_Func_Barcode.CutDatas.Clear();
            // Each of the CommonData.BARCODE_SET_NUM cut settings starts disabled (IsCut_Ene 0)
            // and reads from position 1 for a length of 50. Its count text and end character are
            // empty, and it uses method 1 for both cut start and cut end.
            for (int ii = 0; ii < CommonData.BARCODE_SET_NUM; ii++)
            {
                G_Func_Barcode_CutData cutdata = new G_Func_Barcode_CutData();
                cutdata.IsCut_Ene = 0;
                cutdata.CountIndex = 1;
                cutdata.CountText = "";
                cutdata.Cut_Start_How = 1;
                cutdata.Cut_End_How = 1;
                cutdata.ReadPosi = 1;
                cutdata.ReadLength = 50;
                cutdata.EndChar = "";
                g_Func_Barcode.CutDatas.Add(cutdata);
                // CutDatas[ii] is the cutdata just added only because CutDatas was cleared above,
                // so the ii-th Add lands at index ii.
                g_Func_Barcode.CutDatas[ii].ClearData_ScanValue = new G_Func_Barcode_ClearData();
            }
            // The end code is a single carriage return character.
            g_Func_Barcode.EndCode = "\r";
            // Only the first cut setting is enabled after the loop. This needs BARCODE_SET_NUM to
            // be at least 1; otherwise index 0 does not exist and ArgumentOutOfRangeException is
            // thrown.
            g_Func_Barcode.CutDatas[0].IsCut_Ene = 1;
            return g_Func_Barcode;
        }


        //バーコード初期化
        public G_Func_Barcode Barcode_Reset_All(G_Func_Barcode g_Func_Barcode)
        {
            // Starts from a new object instead of the argument, so the caller's object is not
            // changed and the caller must use the return value. The steps below combine the bodies
            // of Text_Set_Reset, BarcodeTxt_Reset and BarcodeOther_Reset. The result matches
            // calling all three on a fresh object.
            g_Func_Barcode = new G_Func_Barcode();
            // The Clear calls make the list counts exact even if the constructor pre-fills these
            // lists.
            g_Func_Barcode.Write.Clear();
            g_Func_Barcode.Data.Clear();
            for (int ii = 0; ii < CommonData.BARCODE_WRITE_NUM; ii++)
            {
                G_Func_Barcode_ClearData G_Func_Barcode_Write_Data = new G_Func_Barcode_ClearData();
                g_Func_Barcode.Write.Add(G_Func_Barcode_Write_Data);
            }
            for (int ii = 0; ii < Common.Bar_NUM; ii++)
            {
                G_Func_Barcode_Data G_Func_Barcode_Data_Data = new G_Func_Barcode_Data();
                g_Func_Barcode.Data.Add(G_Func_Barcode_Data_Data);
            }
            g_Func_Barcode.ClearData_BarcodeText = new G_Func_Barcode_ClearData();
            g_Func_Barcode.ClearData_WriteValue = new G_Func_Barcode_ClearData();
            g_Func_Barcode.Barcode_Timeout = Common.D_DEF_BAR_WAITTIME;
            g_Func_Barcode.KaigouCode = 1;
            g_Func_Barcode.CutDatas.Clear();
            for (int ii = 0; ii < CommonData.BARCODE_SET_NUM; ii++)
            {
                G_Func_Barcode_CutData cutdata = new G_Func_Barcode_CutData();
                cutdata.IsCut_Ene = 0;
                cutdata.CountIndex = 1;
                cutdata.CountText = "";
                cutdata.Cut_Start_How = 1;
                cutdata.Cut_End_How = 1;
                cutdata.ReadPosi = 1;
                cutdata.ReadLength = 50;
                cutdata.EndChar = "";
                g_Func_Barcode.CutDatas.Add(cutdata);
                g_Func_Barcode.CutDatas[ii].ClearData_ScanValue = new G_Func_Barcode_ClearData();
            }
            g_Func_Barcode.EndCode = "\r";
            // As in BarcodeOther_Reset, only cut setting 0 is enabled, and at least one cut
            // setting must exist.
            g_Func_Barcode.CutDatas[0].IsCut_Ene = 1;
            return g_Func_Barcode;
        }

        //イニット
        public G_Func_INIT INIT_Reset(G_Func_INIT g_Func_INIT)
        {
            // Returns a default-constructed object; the assignment does not change the caller's
            // reference, so the result must be taken from the return value.
            g_Func_INIT = new G_Func_INIT();
            return g_Func_INIT;
        }

        //オンオフローラー
        public G_Func_ONOFFroop ONOFFroop_Reset(G_Func_ONOFFroop g_Func_ONOFFroop)
        {
            // Same pattern as INIT_Reset: the fresh object reaches the caller only through the
            // return value.
            g_Func_ONOFFroop = new G_Func_ONOFFroop();
            return g_Func_ONOFFroop;
        }



        //ハードタイマー
        public G_Func_Hardtima Hardtima_Reset(G_Func_Hardtima g_Func_Hardtima)
        {
            // Same pattern as INIT_Reset: the caller's object is left as it was and the new one is
            // returned.
            g_Func_Hardtima = new G_Func_Hardtima();
            return g_Func_Hardtima;
        }

        //クロック
        public List<G_Func_Clock> Clock_Reset(int tag, List<G_Func_Clock> g_Func_Clock)
        {
            // Now is read once, so every slot built in one call gets the same date and time, and
            // the end time is one minute later. Example: at 23:59 the start is hour 23, minute 59,
            // and the end is hour 0, minute 0, since only the hour and minute of dtt2 are stored.
            DateTime dtt = DateTime.Now;
            DateTime dtt2 = dtt.AddMinutes(1);
            // Above 9000 rebuilds all Common.Clock_NUM slots; otherwise only the slot at tag.
            if (tag > 9000)
            {
                g_Func_Clock.Clear();
                for (int ii = 0; ii < Common.Clock_NUM; ii++)
                {
                    G_Func_Clock G_Func_Clock_Data = new G_Func_Clock();
                    string week = "";
                    // Maps the English day name from DayOfWeek.ToString() to 0 for Sunday through
                    // 6 for Saturday, matching the numeric values of System.DayOfWeek, and stores
                    // it in Xweek_Data.week.
                    switch (dtt.DayOfWeek.ToString())
                    {
                        case "Sunday":
                            G_Func_Clock_Data.Xweek_Data.week = 0;
                            break;
                        case "Monday":
                            G_Func_Clock_Data.Xweek_Data.week = 1;
                            break;
                        case "Tuesday":
                            G_Func_Clock_Data.Xweek_Data.week = 2;
                            break;
                        case "Wednesday":
                            G_Func_Clock_Data.Xweek_Data.week = 3;
                            break;
                        case "Thursday":
                            G_Func_Clock_Data.Xweek_Data.week = 4;
                            break;
                        case "Friday":
                            G_Func_Clock_Data.Xweek_Data.week = 5;
                            break;
                        case "Saturday":
                            G_Func_Clock_Data.Xweek_Data.week = 6;
                            break;
                    }

                    // That number indexes Common.DayOfWeek to get the day text used in the
                    // calendar label, the Xweek label and Calender_Data.Week.
                    week = Common.DayOfWeek[G_Func_Clock_Data.Xweek_Data.week];
                    // The calendar label is the year, month and day, each followed by a resource
                    // string, then the day text in parentheses. Month and day are not zero-padded,
                    // so a single-digit month stays one digit.
                    G_Func_Clock_Data.Set_Text.Calender = dtt.Year.ToString() + FindResource("年").ToString() + dtt.Month.ToString() + FindResource("月").ToString() + dtt.Day.ToString() + FindResource("日").ToString() + "(" + week + ")";
                    G_Func_Clock_Data.Set_Text.EveryDay = FindResource("毎日").ToString();
                    // The Xweek label is the resource "第", then Xweek_Data.num as a fresh
                    // G_Func_Clock holds it, then the day text.
                    G_Func_Clock_Data.Set_Text.Xweek = FindResource("第").ToString() + G_Func_Clock_Data.Xweek_Data.num.ToString() + week;
                    G_Func_Clock_Data.Calender_Data.Year = dtt.Year;
                    G_Func_Clock_Data.Calender_Data.Month = dtt.Month;
                    G_Func_Clock_Data.Calender_Data.Day = dtt.Day;
                    G_Func_Clock_Data.Calender_Data.Week = week;
                    G_Func_Clock_Data.HourMin_Data.Hour = dtt.Hour;
                    G_Func_Clock_Data.HourMin_Data.Min = dtt.Minute;
                    G_Func_Clock_Data.End_HourMin_Data.Hour = dtt2.Hour;
                    G_Func_Clock_Data.End_HourMin_Data.Min = dtt2.Minute;
                    // These are static fields on Func_Clock_Pro, shared rather than per slot, so
                    // blanking them in each pass has the same effect as blanking them once.
                    WelvaVia.UserControls.Func_Clock_Pro.Sun = "";
                    WelvaVia.UserControls.Func_Clock_Pro.Mon = "";
                    WelvaVia.UserControls.Func_Clock_Pro.Thr = "";
                    WelvaVia.UserControls.Func_Clock_Pro.Wed = "";
                    WelvaVia.UserControls.Func_Clock_Pro.The = "";
                    WelvaVia.UserControls.Func_Clock_Pro.Fri = "";
                    WelvaVia.UserControls.Func_Clock_Pro.Sut = "";
                    // Only the full reset sets the main text, to the "Disa" resource. The
                    // single-slot path below does not call SetMain_str, so that slot keeps the
                    // text its constructor gives it.
                    G_Func_Clock_Data.Set_Text.SetMain_str(FindResource("Disa").ToString());
                    g_Func_Clock.Add(G_Func_Clock_Data);
                }
            }
            else
            {
                // Single-slot path: builds one slot from the same dtt and dtt2 as the loop above.
                G_Func_Clock G_Func_Clock_Data = new G_Func_Clock();
                string week = "";
                switch (dtt.DayOfWeek.ToString())
                {
                    case "Sunday":
                        G_Func_Clock_Data.Xweek_Data.week = 0;
                        break;
                    case "Monday":
                        G_Func_Clock_Data.Xweek_Data.week = 1;
                        break;
                    case "Tuesday":
                        G_Func_Clock_Data.Xweek_Data.week = 2;
                        break;
                    case "Wednesday":
                        G_Func_Clock_Data.Xweek_Data.week = 3;
                        break;
                    case "Thursday":
                        G_Func_Clock_Data.Xweek_Data.week = 4;
                        break;
                    case "Friday":
                        G_Func_Clock_Data.Xweek_Data.week = 5;
                        break;
                    case "Saturday":
                        G_Func_Clock_Data.Xweek_Data.week = 6;
                        break;
                }

                week = Common.DayOfWeek[G_Func_Clock_Data.Xweek_Data.week];
                G_Func_Clock_Data.Set_Text.Calender = dtt.Year.ToString() + FindResource("年").ToString() + dtt.Month.ToString() + FindResource("月").ToString() + dtt.Day.ToString() + FindResource("日").ToString() + "(" + week + ")";
                G_Func_Clock_Data.Set_Text.EveryDay = FindResource("毎日").ToString();
                G_Func_Clock_Data.Set_Text.Xweek = FindResource("第").ToString() + G_Func_Clock_Data.Xweek_Data.num.ToString() + week;
                G_Func_Clock_Data.Calender_Data.Year = dtt.Year;
                G_Func_Clock_Data.Calender_Data.Month = dtt.Month;
                G_Func_Clock_Data.Calender_Data.Day = dtt.Day;
                G_Func_Clock_Data.Calender_Data.Week = week;
                G_Func_Clock_Data.HourMin_Data.Hour = dtt.Hour;
                G_Func_Clock_Data.HourMin_Data.Min = dtt.Minute;
                G_Func_Clock_Data.End_HourMin_Data.Hour = dtt2.Hour;
                G_Func_Clock_Data.End_HourMin_Data.Min = dtt2.Minute;
                WelvaVia.UserControls.Func_Clock_Pro.Sun = "";
                WelvaVia.UserControls.Func_Clock_Pro.Mon = "";
                WelvaVia.UserControls.Func_Clock_Pro.Thr = "";
                WelvaVia.UserControls.Func_Clock_Pro.Wed = "";
                WelvaVia.UserControls.Func_Clock_Pro.The = "";
                WelvaVia.UserControls.Func_Clock_Pro.Fri = "";
                WelvaVia.UserControls.Func_Clock_Pro.Sut = "";
                // The element to remove is taken from Common.g_Func_Clock at tag, not from the
                // passed list. When the caller passes that same list this is the slot at tag, and
                // Insert then puts the new slot in its place.
                g_Func_Clock.Remove(Common.g_Func_Clock[tag]);
                g_Func_Clock.Insert(tag, G_Func_Clock_Data);
            }

            // Returns the same list instance that was passed in, changed in place.
            return g_Func_Clock;
        }


        //ファイル
        public void ProjectNameClear()
        {
            // Clears only the project name; all other communication settings keep their values.
            m_CommonData.etherData.ProjectName = "";
        }




        /// <summary>
        /// Restores the whole communication group to its starting values. The project name becomes
        /// "NewPrj", DHCP mode "0" is set with the automatic option selected, and the address uses
        /// a 24-bit subnet mask. The port becomes 40001, every MAC field gets "**" and the
        /// controller name is emptied. The timeout is set to 30 seconds, followed by the repeat
        /// cycles. IP restriction and calculation-time settings are then reset through the two
        /// calls at the end.
        /// </summary>
        public void EtherPameterClear()
        {
            //通信パラメータ
            m_CommonData.etherData.ProjectName = "NewPrj";
            m_CommonData.etherData.DHCP = "0";
            // DHCPAuto and DHCPManual are kept opposite each other, like TimeoutOn and TimeoutOff
            // below.
            m_CommonData.etherData.DHCPAuto = true;
            m_CommonData.etherData.DHCPManual = false;
            m_CommonData.etherData.IpAdress1 = 192; m_CommonData.etherData.IpAdress2 = 168; m_CommonData.etherData.IpAdress3 = 0; m_CommonData.etherData.IpAdress4 = 100;
            m_CommonData.etherData.SubnetMask1 = 255; m_CommonData.etherData.SubnetMask2 = 255; m_CommonData.etherData.SubnetMask3 = 255; m_CommonData.etherData.SubnetMask4 = 0;
            m_CommonData.etherData.DefaultGateway1 = 192; m_CommonData.etherData.DefaultGateway2 = 168; m_CommonData.etherData.DefaultGateway3 = 0; m_CommonData.etherData.DefaultGateway4 = 1;
            m_CommonData.etherData.Port = 40001;
            m_CommonData.etherData.MACAddress1 = "**"; m_CommonData.etherData.MACAddress2 = "**"; m_CommonData.etherData.MACAddress3 = "**";
            m_CommonData.etherData.MACAddress4 = "**"; m_CommonData.etherData.MACAddress5 = "**"; m_CommonData.etherData.MACAddress6 = "**";
            m_CommonData.etherData.ControllerName = "";
            // Timeout "1" with TimeoutOn true goes with 0 minutes and 30 seconds; TimeOutClear
            // sets the same five values.
            m_CommonData.etherData.Timeout = "1";
            m_CommonData.etherData.TimeoutOn = true;
            m_CommonData.etherData.TimeoutOff = false;
            m_CommonData.etherData.Timeout_Min = 0;
            m_CommonData.etherData.Timeout_Sec = 30;

            //繰り返し周期
            m_CommonData.cycleData.Timer = 1;
            // Timer and Counter start at 1, while Serial, Barcode and SD use Common.D_DEF_CYCLE;
            // CycleClear sets the same values.
            m_CommonData.cycleData.Counter = 1;
            m_CommonData.cycleData.Serial = Common.D_DEF_CYCLE;
            m_CommonData.cycleData.Barcode = Common.D_DEF_CYCLE;
            m_CommonData.cycleData.SD = Common.D_DEF_CYCLE;

            //IP制限初期化
            IPRestrictionClear();


            //演算時刻情報
            CTDateClear();


        }

        /// <summary>
        /// A narrower reset than EtherPameterClear. It leaves the project name, repeat cycles and
        /// calculation time alone. It restores the addressing, port, MAC fields, controller name,
        /// timeout and IP restriction.
        /// </summary>
        public void EtherPameterClear2()
        {
            // IPClear sets the same DHCP, address, mask and gateway values that EtherPameterClear
            // writes inline.
            IPClear();//IP

            //通信パラメータ
            m_CommonData.etherData.Port = 40001;
            m_CommonData.etherData.MACAddress1 = "**"; m_CommonData.etherData.MACAddress2 = "**"; m_CommonData.etherData.MACAddress3 = "**";
            m_CommonData.etherData.MACAddress4 = "**"; m_CommonData.etherData.MACAddress5 = "**"; m_CommonData.etherData.MACAddress6 = "**";
            m_CommonData.etherData.ControllerName = "";

            //タイムアウト

            TimeOutClear();


            //IP制限初期化
            IPRestrictionClear();
        }

        /// <summary>
        /// Only the DHCP and addressing fields change; port, timeout and restriction lists keep
        /// their values.
        /// </summary>
        public void IPClear()
        {
            m_CommonData.etherData.DHCP = "0";
            m_CommonData.etherData.DHCPAuto = true;
            m_CommonData.etherData.DHCPManual = false;
            m_CommonData.etherData.IpAdress1 = 192; m_CommonData.etherData.IpAdress2 = 168; m_CommonData.etherData.IpAdress3 = 0; m_CommonData.etherData.IpAdress4 = 100;
            m_CommonData.etherData.SubnetMask1 = 255; m_CommonData.etherData.SubnetMask2 = 255; m_CommonData.etherData.SubnetMask3 = 255; m_CommonData.etherData.SubnetMask4 = 0;
            m_CommonData.etherData.DefaultGateway1 = 192; m_CommonData.etherData.DefaultGateway2 = 168; m_CommonData.etherData.DefaultGateway3 = 0; m_CommonData.etherData.DefaultGateway4 = 1;
        }

        /// <summary>
        /// Turns restriction off (IpLimit_Ene 0, IpLimit_Mode 0) and rewrites every existing
        /// IpLimit and IpScope entry to the same default address. The list counts are not changed,
        /// so empty lists stay empty and no entries are added.
        /// </summary>
        public void IPRestrictionClear()
        {
            m_CommonData.etherData.IpLimit_Ene = 0;
            m_CommonData.etherData.IpLimit_Mode = 0;

            for (int ii = 0; ii < m_CommonData.etherData.IpLimit.Count; ii++)
            {
                m_CommonData.etherData.IpLimit[ii].Ip1 = 192;
                m_CommonData.etherData.IpLimit[ii].Ip2 = 168;
                m_CommonData.etherData.IpLimit[ii].Ip3 = 0;
                m_CommonData.etherData.IpLimit[ii].Ip4 = 100;
            }
            for (int ii = 0; ii < m_CommonData.etherData.IpScope.Count; ii++)
            {
                m_CommonData.etherData.IpScope[ii].Ip1 = 192;
                m_CommonData.etherData.IpScope[ii].Ip2 = 168;
                m_CommonData.etherData.IpScope[ii].Ip3 = 0;
                m_CommonData.etherData.IpScope[ii].Ip4 = 100;
            }

        }

        /// <summary>
        /// Sets the same timeout values as EtherPameterClear; EtherPameterClear2 uses this method
        /// instead of repeating them.
        /// </summary>
        public void TimeOutClear()
        {
            //タイムアウト
            m_CommonData.etherData.Timeout = "1";
            m_CommonData.etherData.TimeoutOn = true;
            m_CommonData.etherData.TimeoutOff = false;
            m_CommonData.etherData.Timeout_Min = 0;
            m_CommonData.etherData.Timeout_Sec = 30;
        }
        /// <summary>
        /// Selects automatic mode and fills the manual date and time fields with fixed zero-padded
        /// strings. It also empties CTDate and sets correction mode 0.
        /// </summary>
        public void CTDateClear()
        {
            m_CommonData.ctData.Auto = true;
            m_CommonData.ctData.Manual = false;
            m_CommonData.ctData.Year = "2024";
            m_CommonData.ctData.Month = "01";
            m_CommonData.ctData.Day = "01";
            m_CommonData.ctData.Week = "00";
            m_CommonData.ctData.Hour = "00";
            m_CommonData.ctData.Minutes = "00";
            m_CommonData.ctData.Seconds = "00";
            m_CommonData.ctData.CTDate = "";
            // The correction value is "0", then m_CommonData.D_DP, then "0", so its text follows
            // whatever separator D_DP holds.
            m_CommonData.ctData.Correction_Value = "0" + m_CommonData.D_DP + "0";
            m_CommonData.ctData.Correction_Mode = 0;
        }

        /// <summary>
        /// Sets the same cycle defaults that EtherPameterClear writes inline.
        /// </summary>
        public void CycleClear()
        {
            //繰り返し周期
            m_CommonData.cycleData.Timer = 1;
            m_CommonData.cycleData.Counter = 1;
            m_CommonData.cycleData.Serial = Common.D_DEF_CYCLE;
            m_CommonData.cycleData.Barcode = Common.D_DEF_CYCLE;
            m_CommonData.cycleData.SD = Common.D_DEF_CYCLE;

        }

        /// <summary>
        /// Only the keyboard layout is reset, to 0; other barcode data is left as it is.
        /// </summary>
        public void BarDateClear()
        {
            //キーボードレイアウト
            m_CommonData.barcodeData.Keybord_Layout = 0;
        }

        #endregion

        /// <summary>
        /// Test read of timer data: sets test_num to 1 for the length of one Read_Pro call and
        /// highlights the read button meanwhile. It then restores the light gray fill, opaque ARGB
        /// 255, 221, 221, 221. Read_Pro is called directly, so test_num is back to 0 once it
        /// returns.
        /// </summary>
        private void MenuItem_Click_Test_R_Tima(object sender, RoutedEventArgs e)
        {
            test_num = 1;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            // If Read_Pro throws, these two lines are skipped, so the button keeps its highlight
            // and test_num keeps its value.
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern as the timer read test, with test_num 2.
        /// </summary>
        private void MenuItem_Click_Test_R_Counta(object sender, RoutedEventArgs e)
        {
            test_num = 2;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 3.
        /// </summary>
        private void MenuItem_Click_Test_R_Multi(object sender, RoutedEventArgs e)
        {
            test_num = 3;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 4.
        /// </summary>
        private void MenuItem_Click_Test_R_Free(object sender, RoutedEventArgs e)
        {
            test_num = 4;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 5.
        /// </summary>
        private void MenuItem_Click_Test_R_Serial(object sender, RoutedEventArgs e)
        {
            test_num = 5;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 6.
        /// </summary>
        private void MenuItem_Click_Test_R_Barcode(object sender, RoutedEventArgs e)
        {
            test_num = 6;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 7.
        /// </summary>
        private void MenuItem_Click_Test_R_Para(object sender, RoutedEventArgs e)
        {
            test_num = 7;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 10; the read handlers use 1 to 7, 10 and 20.
        /// </summary>
        private void MenuItem_Click_Test_R_Clock(object sender, RoutedEventArgs e)
        {
            test_num = 10;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same pattern, with test_num 20.
        /// </summary>
        private void MenuItem_Click_Test_R_MEMO(object sender, RoutedEventArgs e)
        {
            test_num = 20;
            btn_read.Background = Brushes.LightCoral;
            Read_Pro();
            btn_read.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Write-side counterpart of the timer read test: sets test_num to 1 around one Write_Pro
        /// call and highlights the write button instead of the read button.
        /// </summary>
        private void MenuItem_Click_Test_W_Tima(object sender, RoutedEventArgs e)
        {
            test_num = 1;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            // As with the read tests, an exception from Write_Pro skips this restore and leaves
            // test_num set.
            btn_write.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same write pattern, with test_num 2.
        /// </summary>
        private void MenuItem_Click_Test_W_Counta(object sender, RoutedEventArgs e)
        {
            test_num = 2;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same write pattern, with test_num 3.
        /// </summary>
        private void MenuItem_Click_Test_W_Multi(object sender, RoutedEventArgs e)
        {
            test_num = 3;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same write pattern, with test_num 4.
        /// </summary>
        private void MenuItem_Click_Test_W_Free(object sender, RoutedEventArgs e)
        {
            test_num = 4;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }

        /// <summary>
        /// Same write pattern, with test_num 5; the write handlers cover test_num 1 to 5 only.
        /// </summary>
        private void MenuItem_Click_Test_W_Serial(object sender, RoutedEventArgs e)
        {
            test_num = 5;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb((byte)255, (byte)221, (byte)221, (byte)221));
            test_num = 0;
        }
    }
}
