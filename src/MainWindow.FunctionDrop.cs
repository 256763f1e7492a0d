/*
 * Keeps every signal-flag reference consistent after one flag moves from list index flg_num_befor
 * to flg_num_after, and runs the drag that performs such a move in lstFlg. The mouse handlers arm
 * a drag only from a DragBorder grip and start a WPF drag once the pointer passes the system
 * threshold. During the drag a ghost adorner follows the cursor and the list auto-scrolls near its
 * edges. Function_Drop and log_checkSetting_Drop walk the shared Common and m_CommonData settings
 * and, through Function_Drop_Rule, renumber each kind-3 reference between the old and new slot.
 * While the static Func_Barcode.Barcode flag is set, window-level text and key previews are
 * forwarded to the barcode panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;


///<summary>
/// Title=Ｓｉ－ＯＸ専用プログラマソフト
/// Date=2016/11/17
/// Description=メインウインドウ操作定義
///</summary>
namespace WelvaVia
{
  /// <summary>
  /// MainWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Renumbers function-setting references to the moved flag and to the flags it passes over.
    /// flg_num_befor and flg_num_after are 0-based list indexes, but Tag_Num is 1-based: the code
    /// compares it with flg_num_befor + 1 and indexes signalFLAG with Tag_Num - 1. Returns true if
    /// any reference was rewritten.
    /// </summary>
    private Boolean Function_Drop(int flg_num_befor, int flg_num_after, Boolean bIns)
    {

      Boolean bChenge = false;
      int num;
      if (bIns == true)
      {
        // bIns true means the flag moved to a lower index, so each flag it passed over sits one
        // slot later and its tag grows by one.
        num = 1;
      }
      else
      {
        // Otherwise the flag moved to a higher index, and each flag it passed over sits one slot
        // earlier.
        num = -1;
      }

      // Only element 0 of each timer's Count_Data and Reset_Data is checked.
      for (int ii = 0; ii < Common.Tima_NUM; ii++)
      {
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Tima[ii].Count_Data[0].Tag_kind, Common.g_Func_Tima[ii].Count_Data[0].Tag_Num, num) == true)
        {
          // The moved flag jumps straight to its new slot. Worked example, index 5 to index 2 with
          // bIns true: tag 6 becomes 3, and tags 3, 4 and 5 become 4, 5 and 6.
          if (Common.g_Func_Tima[ii].Count_Data[0].Tag_Num == flg_num_befor + 1)
          {
            Common.g_Func_Tima[ii].Count_Data[0].Tag_Num = flg_num_after + 1;
          }
          else
          {
            Common.g_Func_Tima[ii].Count_Data[0].Tag_Num = Common.g_Func_Tima[ii].Count_Data[0].Tag_Num + num;
          }
          // Once the number has changed, the display item and the device signal are rebuilt from
          // kind and number. Without this they would keep the values derived from the old number.
          Common.g_Func_Tima[ii].Count_Data[0].item_class.signalitem =
            Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima[ii].Count_Data[0].Tag_kind,
                                                    Common.g_Func_Tima[ii].Count_Data[0].Tag_Num);
          Common.g_Func_Tima[ii].Count_Data[0].Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima[ii].Count_Data[0].Tag_kind,
                                              Common.g_Func_Tima[ii].Count_Data[0].Tag_Num);
          bChenge = true;
        }
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Tima[ii].Reset_Data[0].Tag_kind, Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num, num) == true)
        {
          if (Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num == flg_num_befor + 1)
          {
            Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num = flg_num_after + 1;
          }
          else
          {
            Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num = Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num + num;
          }
          Common.g_Func_Tima[ii].Reset_Data[0].item_class.signalitem =
            Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima[ii].Reset_Data[0].Tag_kind,
                                                    Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num);
          Common.g_Func_Tima[ii].Reset_Data[0].Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima[ii].Reset_Data[0].Tag_kind,
                                              Common.g_Func_Tima[ii].Reset_Data[0].Tag_Num);
          bChenge = true;
        }
      }

      // The counter loop also uses Tima_NUM as its bound. Every INDEC_Data entry is checked, plus
      // the single reset source at RES_Data[0].
      for (int ii = 0; ii < Common.Tima_NUM; ii++ )
      {
        for (int jj = 0; jj < Common.g_Func_Counta[ii].INDEC_Data.Count; jj++)
        {
          if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_kind, Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num, num) == true)
          {
            if (Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num == (flg_num_befor + 1))
            {
              Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num = (flg_num_after + 1);
            }
            else
            {
              Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num
                = Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num
                  + num;
            }
            Common.g_Func_Counta[ii].INDEC_Data[jj].item_class.signalitem =
              Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_kind
                                                    , Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num);
            Common.g_Func_Counta[ii].INDEC_Data[jj].Signal =
              Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_kind
                                              , Common.g_Func_Counta[ii].INDEC_Data[jj].Tag_Num);
            bChenge = true;
          }
        }
        // The counter reset source follows the same rule and renumbering as the timer sources
        // above.
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Counta[ii].RES_Data[0].Tag_kind, Common.g_Func_Counta[ii].RES_Data[0].Tag_Num, num) == true)
        {
          if (Common.g_Func_Counta[ii].RES_Data[0].Tag_Num == (flg_num_befor + 1))
          {
            Common.g_Func_Counta[ii].RES_Data[0].Tag_Num = (flg_num_after + 1);
          }
          else
          {
            Common.g_Func_Counta[ii].RES_Data[0].Tag_Num
              = Common.g_Func_Counta[ii].RES_Data[0].Tag_Num
                + num;
          }
          Common.g_Func_Counta[ii].RES_Data[0].item_class.signalitem =
              Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta[ii].RES_Data[0].Tag_kind
                                                    , Common.g_Func_Counta[ii].RES_Data[0].Tag_Num);
          Common.g_Func_Counta[ii].RES_Data[0].Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta[ii].RES_Data[0].Tag_kind
                                            , Common.g_Func_Counta[ii].RES_Data[0].Tag_Num);
          bChenge = true;
        }
      }

      // Serial channels keep the send-signal tag as two flat fields, and their display item sits
      // on the channel itself rather than on a tag object.
      for (int ii = 0; ii < Common.Serial_NUM; ii++)
      {
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Serial[ii].Send_Signal_Tag_kind, Common.g_Func_Serial[ii].Send_Signal_Tag_Num, num) == true)
        {
          if (Common.g_Func_Serial[ii].Send_Signal_Tag_Num == (flg_num_befor + 1))
          {
            Common.g_Func_Serial[ii].Send_Signal_Tag_Num = (flg_num_after + 1);
          }
          else
          {
            Common.g_Func_Serial[ii].Send_Signal_Tag_Num
              = Common.g_Func_Serial[ii].Send_Signal_Tag_Num
                + num;
          }
          Common.g_Func_Serial[ii].item_class.signalitem =
            Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial[ii].Send_Signal_Tag_kind
                                                  , Common.g_Func_Serial[ii].Send_Signal_Tag_Num);
          Common.g_Func_Serial[ii].Send_Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Serial[ii].Send_Signal_Tag_kind
                                            , Common.g_Func_Serial[ii].Send_Signal_Tag_Num);
          bChenge = true;
        }
        // ClearData_Data spells its kind as Tag_Kind, but the same rule and renumbering apply.
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Serial[ii].ClearData_Data.Tag_Kind, Common.g_Func_Serial[ii].ClearData_Data.Tag_Num, num) == true)
        {
          if (Common.g_Func_Serial[ii].ClearData_Data.Tag_Num == (flg_num_befor + 1))
          {
            Common.g_Func_Serial[ii].ClearData_Data.Tag_Num = (flg_num_after + 1);
          }
          else
          {
            Common.g_Func_Serial[ii].ClearData_Data.Tag_Num
              = Common.g_Func_Serial[ii].ClearData_Data.Tag_Num
                + num;
          }
          Common.g_Func_Serial[ii].ClearData_Data.item_class.signalitem =
            Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial[ii].ClearData_Data.Tag_Kind
                                                  , Common.g_Func_Serial[ii].ClearData_Data.Tag_Num);
          Common.g_Func_Serial[ii].ClearData_Data.Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Serial[ii].ClearData_Data.Tag_Kind
                                            , Common.g_Func_Serial[ii].ClearData_Data.Tag_Num);
          bChenge = true;
        }
      }

      // The barcode function is one object holding two clear tags, one ClearData_ScanValue per
      // CutDatas entry, and BARCODE_WRITE_NUM Write tags, handled in that order.
      if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num, num) == true)
      {
        if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num == (flg_num_befor + 1))
        {
          Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num = (flg_num_after + 1);
        }
        else
        {
          Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num
            = Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num
              + num;
        }
        Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem =
            Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind
                                                  , Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num);
        Common.g_Func_Barcode.ClearData_BarcodeText.Signal =
          Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind
                                          , Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num);
        bChenge = true;
      }

      if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num, num) == true)
      {
        if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num == (flg_num_befor + 1))
        {
          Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num = (flg_num_after + 1);
        }
        else
        {
          Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num
            = Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num
              + num;
        }
        Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem =
          Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind
                                                , Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num);
        Common.g_Func_Barcode.ClearData_WriteValue.Signal =
          Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind
                                          , Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num);
        bChenge = true;
      }

      for (int ii = 0; ii < Common.g_Func_Barcode.CutDatas.Count(); ii++)
      {
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num, num) == true)
        {
          if (Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num == (flg_num_befor + 1))
          {
            Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num = (flg_num_after + 1);
          }
          else
          {
            Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num
              = Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num
                + num;
          }
          Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.item_class.signalitem =
          Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Kind
                                                , Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num);
          Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Kind
                                            , Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num);
          bChenge = true;
        }
      }

      // Each Write entry is a kind-and-number tag with its own display item and device signal.
      for (int ii = 0; ii < CommonData.BARCODE_WRITE_NUM; ii++)
      {
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Barcode.Write[ii].Tag_Kind, Common.g_Func_Barcode.Write[ii].Tag_Num, num) == true)
        {
          if (Common.g_Func_Barcode.Write[ii].Tag_Num == (flg_num_befor + 1))
          {
            Common.g_Func_Barcode.Write[ii].Tag_Num = (flg_num_after + 1);
          }
          else
          {
            Common.g_Func_Barcode.Write[ii].Tag_Num
              = Common.g_Func_Barcode.Write[ii].Tag_Num
                + num;
          }
          Common.g_Func_Barcode.Write[ii].item_class.signalitem =
          Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.Write[ii].Tag_Kind
                                                , Common.g_Func_Barcode.Write[ii].Tag_Num);
          Common.g_Func_Barcode.Write[ii].Signal =
            Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode.Write[ii].Tag_Kind
                                            , Common.g_Func_Barcode.Write[ii].Tag_Num);
          bChenge = true;
        }
      }

      // Free-function buttons carry no device signal. Only their Name label is refreshed, taken
      // from the flag at the new position.
      for (int ii = 0; ii < Common.Free_NUM; ii++)
      {
        for (int jj = 0; jj < Common.g_Func_Free[ii].Btn.Count; jj++)
        {
          if (Function_Drop_Rule(flg_num_befor, flg_num_after, Common.g_Func_Free[ii].Btn[jj].Tag_kind, Common.g_Func_Free[ii].Btn[jj].Tag_Num, num) == true)
          {
            if (Common.g_Func_Free[ii].Btn[jj].Tag_Num == (flg_num_befor + 1))
            {
              Common.g_Func_Free[ii].Btn[jj].Tag_Num = (flg_num_after + 1);
            }
            else
            {
              Common.g_Func_Free[ii].Btn[jj].Tag_Num
                = Common.g_Func_Free[ii].Btn[jj].Tag_Num
                  + num;
            }
            // Tag_Num - 1 turns the 1-based tag into the signalFLAG index.
            Common.g_Func_Free[ii].Btn[jj].Name = m_CommonData.signalFLAG[Common.g_Func_Free[ii].Btn[jj].Tag_Num - 1].strName;
            bChenge = true;
          }
        }
      }

      return bChenge;
    }
    /// <summary>
    /// Decides whether one reference must be renumbered for a move, with ranges in 1-based tag
    /// terms. Only tag_kind 3 can match; any other kind returns false. num is +1 for a move to a
    /// lower index and -1 otherwise.
    /// </summary>
    private Boolean Function_Drop_Rule(int flg_num_befor, int flg_num_after, int tag_kind, int tag_num, int num)
    {
      Boolean bChenge = false;

      if (tag_kind == 3)
      {
        // Move up: tags in (after, before] are the flags passed over, and tag before + 1 is the
        // moved flag. Example before=5, after=2: tags 3, 4, 5 and 6 match, and tags 2 and 7 do
        // not.
        if (num == 1)
        {
          if (flg_num_after < tag_num && tag_num <= flg_num_befor)
          {
            bChenge = true;
          }
          if (tag_num == (flg_num_befor + 1))
          {
            bChenge = true;
          }
        }
        else
        {
          // Move down (num = -1): references in (befor, after + 1] shift by -1. Tag befor + 1, the
          // moved flag, falls inside this range.
          if (flg_num_befor < tag_num && tag_num <= flg_num_after + 1)
          {
            // Example before=2, after=5: tags 3 to 6 match. The caller then turns 3 into 6, and 4,
            // 5, 6 into 3, 4, 5.
            bChenge = true;
          }
        }
      }
      return bChenge;
    }

    /// <summary>
    /// Applies the same move to the logging settings. It renumbers the two log-output trigger
    /// selections, rotates the per-flag Selected states of logOutSettingData, and renumbers the
    /// free-text block signals. Returns true only when a trigger or block reference was renumbered;
    /// the Selected rotation always runs and never affects the result.
    /// </summary>
    public bool log_checkSetting_Drop(int flg_num_befor, int flg_num_after, bool bIns)
    {
      Boolean bChenge = false;
      int num;
      if (bIns == true)
      {
        num = 1;
      }
      else
      {
        num = -1;
      }

      // selItemOnItem nID is a 0-based index. It is passed as nID + 1 to match the rule's 1-based
      // tags, but compared directly with flg_num_befor below.
      if (Function_Drop_Rule(flg_num_befor, flg_num_after, m_CommonData.logOutProgram.selItemOnItem1.nType, m_CommonData.logOutProgram.selItemOnItem1.nID + 1, num) == true)
      {
        if (m_CommonData.logOutProgram.selItemOnItem1.nID == flg_num_befor)
        {
          m_CommonData.logOutProgram.selItemOnItem1.nID = flg_num_after;
        }
        else
        {
          m_CommonData.logOutProgram.selItemOnItem1.nID = m_CommonData.logOutProgram.selItemOnItem1.nID + num;
        }
        // signalitem is reread at the new index, so the selection still shows the same flag it
        // showed before the move.
        m_CommonData.logOutProgram.selItemOnItem1.signalitem = m_CommonData.signalFLAG[m_CommonData.logOutProgram.selItemOnItem1.nID];
        bChenge = true;
      }


      if (Function_Drop_Rule(flg_num_befor, flg_num_after, m_CommonData.logOutProgram.selItemOnItem2.nType, m_CommonData.logOutProgram.selItemOnItem2.nID + 1, num) == true)
      {
        if (m_CommonData.logOutProgram.selItemOnItem2.nID == flg_num_befor)
        {
          m_CommonData.logOutProgram.selItemOnItem2.nID = flg_num_after;
        }
        else
        {
          m_CommonData.logOutProgram.selItemOnItem2.nID = m_CommonData.logOutProgram.selItemOnItem2.nID + num;
        }
        m_CommonData.logOutProgram.selItemOnItem2.signalitem = m_CommonData.signalFLAG[m_CommonData.logOutProgram.selItemOnItem2.nID];
        bChenge = true;
      }

      // The moved flag's Selected state is saved first because the shift below overwrites its
      // slot. It is written back at flg_num_after once the block has rotated.
      Boolean temp = CopyHelper.DeepCopy(m_CommonData.logOutSettingData.signalFLAG[flg_num_befor].Selected);
      if (bIns == true)
      {
        // The move-up loop runs from high to low, each slot taking its predecessor's value, so
        // every source is read before it is overwritten. Example before=5, after=2: slots 5, 4 and
        // 3 take the values of 4, 3 and 2, then slot 2 gets the saved value.
        for (int ii = flg_num_befor; ii > flg_num_after; ii--)
        {
          // Slots that already hold the same value are skipped and not written.
          if (m_CommonData.logOutSettingData.signalFLAG[ii - 1].Selected != m_CommonData.logOutSettingData.signalFLAG[ii].Selected)
          {
            m_CommonData.logOutSettingData.signalFLAG[ii].Selected = CopyHelper.DeepCopy(m_CommonData.logOutSettingData.signalFLAG[ii - 1].Selected);
          }
        }
      }
      else
      {
        // The move-down loop runs from low to high, each slot taking its successor's value.
        // Example before=2, after=5: slots 2, 3 and 4 take the values of 3, 4 and 5, then slot 5
        // gets the saved value.
        for (int ii = flg_num_befor; ii < flg_num_after; ii++)
        {
          if (m_CommonData.logOutSettingData.signalFLAG[ii + 1].Selected != m_CommonData.logOutSettingData.signalFLAG[ii].Selected)
          {
            m_CommonData.logOutSettingData.signalFLAG[ii].Selected = CopyHelper.DeepCopy(m_CommonData.logOutSettingData.signalFLAG[ii + 1].Selected);
          }
        }
      }
      m_CommonData.logOutSettingData.signalFLAG[flg_num_after].Selected = temp;


      // Blocks 0 to FREETEXT_PRO_NUM - 1 carry only a condition signal. The
      // FREETEXT_PRO_NUM_MEMOONRY blocks after them also carry a memo signal, which is checked
      // further down.
      for (int ii = 0; ii < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; ii++)
      { 
        if (Function_Drop_Rule(flg_num_befor, flg_num_after, m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Kind, m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num, num) == true)
        {
          if (m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num == (flg_num_befor + 1))
          {
            m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num = (flg_num_after + 1);
          }
          else
          {
            m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num
              = m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num
                + num;
          }
          // signalitem is looked up at the 1-based Tag_Num minus one.
          m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.signalitem
            = m_CommonData.signalFLAG[(m_CommonData.logFreeTextSettingData.set_1block[ii].signal_joken.Tag_Num) - 1];
          bChenge = true;
        }

        if (ii >= CommonData.FREETEXT_PRO_NUM)
        {
          if (Function_Drop_Rule(flg_num_befor, flg_num_after, m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Kind, m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num, num) == true)
          {
            if (m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num == (flg_num_befor + 1))
            {
              m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num = (flg_num_after + 1);
            }
            else
            {
              m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num
                = m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num
                  + num;
            }
            m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.signalitem
              = m_CommonData.signalFLAG[(m_CommonData.logFreeTextSettingData.set_1block[ii].signal_memo.Tag_Num) - 1];
            bChenge = true;
          }
        }
      }

      return bChenge;
    }

    /// <summary>
    /// Raised repeatedly while DoDragDrop runs; it moves the ghost so it follows the cursor. The
    /// offset is the cursor position minus lstFlg's top-left corner, both in window coordinates,
    /// which gives the cursor's position relative to the list.
    /// </summary>
    public void FlgListBox_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
    {
      // 移動先追従
      if (null != dragGhost)
      {
        if (bOK == true)
        {
          Point pt1 = CursorInfo.GetNowPosition(Window.GetWindow(this));
          Point pt2 = Window.GetWindow(this).PointFromScreen(lstFlg.PointToScreen(new Point(0, 0)));
          dragGhost.LeftOffset = pt1.X - pt2.X;
          dragGhost.TopOffset = pt1.Y - pt2.Y;
        }
      }
    }

    /// <summary>
    /// Starts the drag once the pointer has moved past the system drag distance on either axis. The
    /// left button must still be held, on the same item pressed in
    /// FlgListBox_PreviewMouseLeftButtonDown1. A non-null dragGhost means a drag is already
    /// running, so none is started.
    /// </summary>
    public void FlgListBox_PreviewMouseMove1(Object sender, MouseEventArgs e)
    {
      try
      {
        if (bOK == true )
        {
          ListBoxItem item = sender as ListBoxItem;
          if (e.LeftButton == MouseButtonState.Pressed
              && null == dragGhost
              && dragItem == item)
          {

            CustomInputBox Move_item = (CustomInputBox)item.DataContext;
            Point pos = e.GetPosition(item);
            double horzMove = Math.Abs(pos.X - dragStartPos.X);
            double vertMove = Math.Abs(pos.Y - dragStartPos.Y);

            if (horzMove > SystemParameters.MinimumHorizontalDragDistance ||
                  vertMove > SystemParameters.MinimumVerticalDragDistance)
            {

              // Dropping on lstFlg is enabled only for the duration of this drag.
              lstFlg.AllowDrop = true;

              AdornerLayer layer = AdornerLayer.GetAdornerLayer(lstFlg);
              layer.Add(dragGhost = new DragAdorner(lstFlg, item, 0.5, dragStartPos));
              // DoDragDrop blocks until the drop completes or is cancelled, so the lines after it
              // are the cleanup for the whole drag. The ListBoxItem itself is the payload that
              // FlgListBox_DragOver reads back.
              DragDrop.DoDragDrop(item, item, DragDropEffects.Move);

              layer.Remove(dragGhost);
              dragGhost = null;
              dragItem = null;
              lstFlg.AllowDrop = false;

              // The stopwatch that throttles FlgListBox_DragOver is stopped and reset. The next
              // drag therefore restarts its timing and picks a fresh scroll cursor.
              sw.Stop();
              sw.Reset();
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception raised during the drag is only written to the console.
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Arms dragging only when the press lands on an element whose runtime type is named
    /// DragBorder. The pressed item and the press position are recorded on every press; the
    /// position is the reference point for the drag-distance check.
    /// </summary>
    public void FlgListBox_PreviewMouseLeftButtonDown1(object sender, MouseButtonEventArgs e)
    {
      if (e.OriginalSource.GetType().Name == "DragBorder")
      {
        bOK = true;
        Console.WriteLine(true);
      }
      dragItem = sender as ListBoxItem;
      dragStartPos = e.GetPosition(dragItem);
    }

    public void FlgListBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // Releasing the button disarms dragging until the next press on a DragBorder.
      bOK = false;
      Console.WriteLine(false);
    }


    /// <summary>
    /// Auto-scrolls lstFlg while an item is dragged near its top or bottom edge. Drag events that
    /// carry no ListBoxItem are ignored.
    /// </summary>
    public void FlgListBox_DragOver(object sender, DragEventArgs e)
    {
      ListBoxItem sorce = e.Data.GetData(typeof(ListBoxItem)) as ListBoxItem;
      if (sorce == null)
      {
        return;
      }
      CustomInputBox sorce_item = sorce.DataContext as CustomInputBox;

      ListBox box = new ListBox();
      box = lstFlg;

      // The first DragOver of a drag starts the stopwatch and takes the selected item as the
      // scroll cursor. Later events move that cursor rather than the selection.
      if (!sw.IsRunning)
      {
        sw.Start();
        item = (CustomInputBox)box.SelectedItem;
      }
      // Allows at most one scroll step every 50 ms, so holding the pointer at an edge scrolls at a
      // steady rate.
      if (sw.ElapsedMilliseconds < 50)
      {
        return;
      }
      sw.Restart();

      if (bOK == true)
      {
        int sel_num = 0;
        Point cur_point = e.GetPosition(box);
        // Within 50 px of the top edge, the cursor steps one item up, clamped to index 0. Example:
        // a cursor at index 4 moves to 3, and one at index 1 or 0 ends at 0.
        if (Math.Abs(cur_point.Y) < 50)
        {
          sel_num = 0;
          if ((box.Items.IndexOf(item) - 1) > 0)
          {
            sel_num = box.Items.IndexOf(item) - 1;
          }
          item = (CustomInputBox)box.Items[sel_num];
          box.ScrollIntoView(item);
        }
        // Within 50 px of the bottom edge, the cursor steps one item down, clamped to the last
        // index. A cursor already at Count - 1 stays there.
        if (Math.Abs(cur_point.Y) > (box.ActualHeight - 50))
        {
          sel_num = box.Items.Count - 1;
          if ((box.Items.IndexOf(item) + 1) < box.Items.Count)
          {
            sel_num = box.Items.IndexOf(item) + 1;
          }
          item = (CustomInputBox)box.Items[sel_num];
          box.ScrollIntoView(item);
        }
      }
    }

    /// <summary>
    /// While the static Barcode flag is set, text input is forwarded to the barcode panel. The
    /// casts require FunctionPanel's first child to be a Main_Function whose pnl_UserControl_Chenge
    /// holds a Func_Barcode as its first child; otherwise an InvalidCastException is thrown.
    /// </summary>
    private void Window_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      if (UserControls.Func_Barcode.Barcode == true )
      { 
        // With no child in FunctionPanel, nothing is forwarded.
        if (FunctionPanel.Children.Count != 0)
        {
          ((UserControls.Func_Barcode)((UserControls.Main_Function)FunctionPanel.Children[0]).pnl_UserControl_Chenge.Children[0]).Label_PreviewTextInput(sender,e);
        }
      }
    }

    /// <summary>
    /// Key presses are forwarded the same way, and under the same conditions, as text input.
    /// </summary>
    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if ( UserControls.Func_Barcode.Barcode == true )
      {
        if(FunctionPanel.Children.Count != 0)
        {
          ((UserControls.Func_Barcode)((UserControls.Main_Function)FunctionPanel.Children[0]).pnl_UserControl_Chenge.Children[0]).Label_PreviewKeyDown(sender,e);
        }
      }
    }
  } 
}
