// ******************************************************************
// USB制御クラス
//	[2.4 T2.0 USB制御クラス（独立させる）.docx]の資料に
//	準拠した通信を＿対応させる。
// ******************************************************************

using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace WelvaVia
{
  public partial class CtrlUsbDevice
  {

    #region "ﾊﾞｰｺｰﾄﾞ読み取り"

    //
    // バーコード読み取りコマンド読み取り
    //
    public bool Read_0EF(out string re_str_spel)
    {
      // ret turns false only when the exchange fails. A reply that cannot be parsed throws an
      // exception instead of setting ret to false.
      bool ret = true;
      string strCmd = "";           //コマンド作成
      string strEtherRsp = "";      //応答データ
      re_str_spel = "";             //指定文字

      // A read request is just the command and CRLF; no parameters are sent with it.
      strCmd = "0EF" + "\r\n";     //Cmd
      // On failure the method returns before any shared setting is touched. g_Func_Barcode_Read
      // keeps its previous values and re_str_spel stays "".
      if (!SendDataSingleRecieveAscii(strCmd, 30, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      // Response layout: [0..2] command echo, [3] the designated character, [4..7] barcode timeout
      // in hex, then three 7-character signal entries at 8, 15 and 22. Each entry is kind (2 hex),
      // number (4 hex) and on/off (1 hex).
      re_str_spel = strEtherRsp.Substring(3, 1);
      // Example: "001E" at 4..7 parses to 30. The value lands in g_Func_Barcode_Read, the
      // read-back copy, and never in the edited g_Func_Barcode.
      Common.g_Func_Barcode_Read.Barcode_Timeout = int.Parse(strEtherRsp.Substring(4, 4), System.Globalization.NumberStyles.HexNumber);

      // A reply shorter than 29 characters makes Substring throw, and a non-hex character makes
      // int.Parse throw. Neither is caught here. The caller gets an exception instead of false,
      // and any fields already assigned keep their new values.
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind = int.Parse(strEtherRsp.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num = int.Parse(strEtherRsp.Substring(10, 4), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num = int.Parse(strEtherRsp.Substring(14, 1), System.Globalization.NumberStyles.HexNumber);
      // Signal, ONOFF and signalitem are derived from the numbers just parsed, so they must be set
      // after them.
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.Signal =Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num);
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem = SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);
      // The second entry is stored in the ClearData_ScanValue of CutDatas[0], so CutDatas must
      // already hold at least one element.
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind = int.Parse(strEtherRsp.Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num = int.Parse(strEtherRsp.Substring(17, 4), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF_Num = int.Parse(strEtherRsp.Substring(21, 1), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num);
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF_Num);
      Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.item_class.signalitem = SignalItem_Convert(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num);

      // Third entry, at 22..28. For example, "0A00101" gives kind 10, number 16 and on/off 1.
      Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind = int.Parse(strEtherRsp.Substring(22, 2), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num = int.Parse(strEtherRsp.Substring(24, 4), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num = int.Parse(strEtherRsp.Substring(28, 1), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_WriteValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);
      Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num);
      Common.g_Func_Barcode_Read.ClearData_WriteValue.item_class.signalitem = SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);

      // Reaching here means all three entries and the timeout were parsed and stored.
      return ret;
    }
    #endregion

    #region "ﾊﾞｰｺｰﾄﾞ出力ｺﾏﾝﾄﾞ書込み"

    //
    // バーコード出力コマンド指定
    //
    public bool Send_0EG()
    {
      // The same success-only pattern as the read commands: false means the exchange failed,
      // nothing more.
      bool ret = true;
      string strCmd = "0EG";
      string strEtherRsp = "";          //応答データ
      Common.G_Func_Barcode Barcode_Value = new Common.G_Func_Barcode();
      // UpCont selects the source. When it is false the edited settings are sent; otherwise the
      // copy last read from the device is written back.
      if (!Common.UpCont)
      {
        Barcode_Value = Common.g_Func_Barcode;
      }
      else
      {
        Barcode_Value = Common.g_Func_Barcode_Read;
      }

      // Example entry with kind 1, number 32 and on/off 1: "01" + "0020" + "1" gives "0100201". A
      // kind above 255, a number above 65535 or an on/off above 15 prints extra digits. A negative
      // value prints eight hex digits. Either case shifts every later field. Write must hold at
      // least BARCODE_WRITE_NUM entries.
      for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
      {
        // Each output entry is 7 hex characters: kind X2, number X4, on/off X1, the same layout
        // Read_0EH parses at 3 + 7*i.
        strCmd = strCmd + Barcode_Value.Write[i].Tag_Kind.ToString("X2") +
                          Barcode_Value.Write[i].Tag_Num.ToString("X4") +
                          Barcode_Value.Write[i].ONOFF_Num.ToString("X1");        //出力
      }
      // CRLF is appended only once all entries are in, so the whole command goes out as a single
      // line.
      strCmd += "\r\n";
      // Only the success of the exchange is checked; the reply in strEtherRsp is not examined.
      if (!SendDataSingleRecieveAscii(strCmd, 5, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      return ret;
    }
    #endregion

    #region "ﾊﾞｰｺｰﾄﾞ出力ｺﾏﾝﾄﾞ読込み"

    //
    // バーコード出力コマンド読込み
    //
    public bool Read_0EH()
    {
      bool ret = true;
      string strCmd = "";           //コマンド作成
      string strEtherRsp = "";      //応答データ

      strCmd = "0EH" + "\r\n";     //Cmd
      // The reply is read as BARCODE_WRITE_NUM seven-character entries after the echo. With a
      // count of 10, the last on/off digit sits at 72 and the reply needs at least 73 characters.
      if (!SendDataSingleRecieveAscii(strCmd, 75, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }

      // Entries are written into g_Func_Barcode_Read.Write by index, so Write must already hold
      // BARCODE_WRITE_NUM items; none are added here.
      for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
      {
        // Entry i starts at 3 + 7*i, after the 3-character echo; e.g. entry 2 has its kind at
        // 17..18, number at 19..22 and on/off at 23.
        Common.g_Func_Barcode_Read.Write[i].Tag_Kind = int.Parse(strEtherRsp.Substring(3 + (7 * i), 2), System.Globalization.NumberStyles.HexNumber);
        Common.g_Func_Barcode_Read.Write[i].Tag_Num = int.Parse(strEtherRsp.Substring(5 + (7 * i), 4), System.Globalization.NumberStyles.HexNumber);
        Common.g_Func_Barcode_Read.Write[i].ONOFF_Num = int.Parse(strEtherRsp.Substring(9 + (7 * i), 1), System.Globalization.NumberStyles.HexNumber);
        Common.g_Func_Barcode_Read.Write[i].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);
        Common.g_Func_Barcode_Read.Write[i].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.Write[i].ONOFF_Num);
        Common.g_Func_Barcode_Read.Write[i].item_class.signalitem = SignalItem_Convert(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);
      }
      // A reply too short for the loop throws before this point, and entries already parsed stay
      // written.
      return ret;
    }
    #endregion

    #region "バーコード読み取り言語出力"

    //
    //読み取り言語出力
    //

    public bool Send_0EY(string str_spel)
    {
      // This method always sends from g_Func_Barcode, the edited settings. Unlike Send_0EG and
      // Send_0LA, it does not consult UpCont.
      bool ret = true;
      // str_spel goes into the command unchanged and unpadded. Read_0EZ reads back a single
      // character at position 3, so the kind field lines up only when str_spel is exactly one
      // character.
      string strCmd = "";
      string strEtherRsp = "";

      // ONOFF_Num is written with ToString() in decimal, so it stays one character, matching the
      // one-hex-digit field Read_0EZ parses, only while it is below 10.
      strCmd = "0EY" + str_spel + Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind.ToString("X2") +
                                  Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num.ToString("X4") +
                                  Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF_Num.ToString() + "\r\n";

      // The reply text is fetched but not inspected; ret reflects only whether the exchange
      // succeeded.
      if (!SendDataSingleRecieveAscii(strCmd, 12, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      return ret;
    }
    //
    //読み取り言語出力
    //

    public bool Read_0EZ(out string re_str_spel)
    {
      bool ret = true;
      string strCmd = "";               //コマンド作成
      string strEtherRsp = "";          //応答データ
      // re_str_spel is assigned before the send, as an out parameter must be, so the failure path
      // returns it as "".
      re_str_spel = "";                 //指定文字

      strCmd = "0EZ" + "\r\n";         //Cmd
      // A failed exchange returns false with ClearData_BarcodeText untouched.
      if (!SendDataSingleRecieveAscii(strCmd, 12, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      // Response layout: [0..2] echo, [3] designated character, [4..5] kind, [6..9] number, [10]
      // on/off. Unlike Read_0EF, Signal and ONOFF are not rebuilt here.
      re_str_spel = strEtherRsp.Substring(3, 1);

      // Example reply "0EZA0300051": designated character "A", kind "03" = 3, number "0005" = 5,
      // on/off "1" = 1.
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind = int.Parse(strEtherRsp.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

      Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num = int.Parse(strEtherRsp.Substring(6, 4), System.Globalization.NumberStyles.HexNumber);

      Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num = int.Parse(strEtherRsp.Substring(10, 1), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem = SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);

      return ret;
    }
    #endregion

    #region "ｺﾝﾌｨｸﾞ書込み"

    //
    // コンフィグコマンド指定
    //
    public bool Send_0LA()
    {
      // Builds one fixed-width line of nine four-digit time fields and sends it as a single
      // command.
      bool ret = true;
      string strCmd = "0LA";
      string strEtherRsp = "";          //応答データ
      Common.G_Func_INIT INIT_Value = new Common.G_Func_INIT(); ;
      Common.G_Func_Hardtima Hardtima_Value = new Common.G_Func_Hardtima(); ;
      Common.G_Func_ONOFFroop ONOFFroop_Value = new Common.G_Func_ONOFFroop();

      // UpCont picks all three sources together, so INIT, Hardtima and ONOFFroop always come from
      // the same copy.
      if (!Common.UpCont)
      {
        INIT_Value = Common.g_Func_INIT;
        Hardtima_Value = Common.g_Func_Hardtima;
        ONOFFroop_Value = Common.g_Func_ONOFFroop;
      }
      else
      {
        INIT_Value = Common.g_Func_INIT_Read;
        Hardtima_Value = Common.g_Func_Hardtima_Read;
        ONOFFroop_Value = Common.g_Func_ONOFFroop_Read;
      }

      // Each time value is sent in tenths as four hex digits, e.g. 1.5 -> 15 -> "000F".
      // Convert.ToInt32 rounds half to even, so 0.25 -> 2.5 -> 2. Above 6553.5 the value needs
      // more than four digits, which shifts every later field.
      strCmd = strCmd + Convert.ToInt32(INIT_Value.Data * 10).ToString("X4") +
                   Convert.ToInt32(Hardtima_Value.T1_Data * 10).ToString("X4") +
                   Convert.ToInt32(Hardtima_Value.T2_Data * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data1.ON_Time * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data1.OFF_Time * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data2.ON_Time * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data2.OFF_Time * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data3.ON_Time * 10).ToString("X4") +
                   Convert.ToInt32(ONOFFroop_Value.Data3.OFF_Time * 10).ToString("X4");
      // With every value within range, the frame is 3 + 9 × 4 = 39 characters before CRLF.
      strCmd += "\r\n";

      // Read_0LB expects the same nine fields, in the same order, at 3, 7, 11 and so on up to 35.
      if (!SendDataSingleRecieveAscii(strCmd, 40, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      return ret;
    }
    #endregion
    #region "ｺﾝﾌｨｸﾞ読込み"

    //
    // コンフィグコマンド読込み
    //
    public bool Read_0LB()
    {
      bool ret = true;
      string strCmd = "";           //コマンド作成
      string strEtherRsp = "";      //応答データ

      double tmp = 0.0;

      strCmd = "0LB" + "\r\n";     //Cmd
      // Failure leaves every _Read time value as it was.
      if (!SendDataSingleRecieveAscii(strCmd, 6, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      // work holds each four-digit field as an integer before it is turned into tenths.
      int work = 0;

      // Reverses Send_0LA: four hex digits -> integer -> tenths, e.g. "000F" -> 15 -> 1.5. If
      // TryParseFloat fails, the previously stored value is left unchanged.
      work = int.Parse(strEtherRsp.Substring(3, 4), System.Globalization.NumberStyles.HexNumber);
      // Example: "0032" gives 50, so INIT Data becomes 5.0.
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_INIT_Read.Data = tmp / 10;
      }

      // Hardtima T1 and T2 follow INIT at 7 and 11, in the order Send_0LA writes them.
      work = int.Parse(strEtherRsp.Substring(7, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_Hardtima_Read.T1_Data = tmp / 10;
      }
      work = int.Parse(strEtherRsp.Substring(11, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_Hardtima_Read.T2_Data = tmp / 10;
      }

      // The three ON/OFF pairs occupy 15..38, ON before OFF for each of Data1, Data2 and Data3.
      work = int.Parse(strEtherRsp.Substring(15, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data1.ON_Time = tmp / 10;
      }

      work = int.Parse(strEtherRsp.Substring(19, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data1.OFF_Time = tmp / 10;
      }

      work = int.Parse(strEtherRsp.Substring(23, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data2.ON_Time = tmp / 10;
      }
      work = int.Parse(strEtherRsp.Substring(27, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data2.OFF_Time = tmp / 10;
      }

      work = int.Parse(strEtherRsp.Substring(31, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data3.ON_Time = tmp / 10;
      }
      // The last field ends at 38, so the reply must be at least 39 characters or Substring
      // throws.
      work = int.Parse(strEtherRsp.Substring(35, 4), System.Globalization.NumberStyles.HexNumber);
      if (Ex_France.TryParseFloat(work.ToString(), out tmp))
      {
        Common.g_Func_ONOFFroop_Read.Data3.OFF_Time = tmp / 10;
      }
      return ret;
    }
    #endregion

    #region "ﾕｰｻﾞ記憶欄名称書込み"

    //
    // ユーザ記憶欄名称書込み
    //
    public bool Send_0HA()
    {
      // Writes the 16-character user memo names group by group, sending each frame as soon as it
      // is full.
      bool ret = true;
      string strCmd = "";                //コマンド作成
      string strEtherRsp = "";           //応答データ
      List<string> Cmd_buf = new List<string>();   //送信データ保管
      int CmdCnt = 0;                    //送信データ保管用カウンター
      int Pos = 0;                       //記憶欄１６文字の位置
      // CD starts as a new CommonData but is replaced below by one of the two shared copies. This
      // method only reads names from CD and never changes them.
      CommonData CD = new CommonData();
      // UpCont selects which copy is sent: the edited settings, or the copy last read from the
      // device (used to write read-back data back out).
      if (!Common.UpCont)
      {
        CD = MainWindow.m_CommonData;
      }
      else
      {
        CD = MainWindow.m_Comp_CommonData;
      }
      // Twelve fixed passes, one per group. Cases 1 to 10 use i as the group code, and 11 and 12
      // use fixed codes.
      for (int i = 1; i < 13; i++)
      {
        // Progress moves linearly across the 12 groups, e.g. i = 6 gives UnitEnd + UnitMax / 2. It
        // always updates m_CommonData, even when CD is the read-back copy.
        MainWindow.m_CommonData.Progress = MainWindow.m_CommonData.UnitEnd + (int)(((double)i / 12) * MainWindow.m_CommonData.UnitMax);
        // Each group starts a fresh command prefix, so nothing from the previous group's last
        // frame carries over.
        strCmd = "0HA";

        // CmdCnt and Pos are reset per group, so every group's first frame has index 00.
        CmdCnt = 0;
        Pos = 0;

        // Every case follows the same framing: up to 15 names per frame, a flush on the count or
        // at the end, and a fresh header for the next frame.
        switch (i)
        {
          #region "入力グループ"
          case 1:

            // Frame header: "0HA" + group number (2 hex) + frame index Pos within the group (2
            // hex). Unlike Read_0HB, each group starts a fresh frame at Pos 0.
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            // The loop runs to IN_NUM inclusive so that the pass with slot == IN_NUM flushes the
            // last partial frame. The break stops it before signalIN[IN_NUM] is touched. For
            // example, IN_NUM = 40 sends frames at slot 15, 30 and 40 holding 15, 15 and 10 names
            // with Pos 0, 1 and 2. With IN_NUM = 30 the final pass hits both conditions at once
            // and sends 15 names, so no empty frame follows. With IN_NUM = 0 one frame with only
            // the header is sent.
            for (int slot = 0; slot <= Common.IN_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.IN_NUM))
              {
                // Stored without the trailing CRLF, before it is appended below.
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                // Frames go out through the Uni send routine, unlike the single-line commands in
                // this class, which use the Ascii one.
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  // A failed frame stops the whole write at once. Groups and frames already sent
                  // stay sent, and the rest are never written.
                  return ret;
                }
                if (slot == Common.IN_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              // Each name fills exactly 16 characters padded with NUL. PadRight does not shorten,
              // so a name longer than 16 would shift every following field in the frame.
              strCmd = strCmd + CD.signalIN[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;

          #endregion

          #region "出力グループ"
          // Outputs use the same framing as inputs, with OUT_NUM names under group code 02.
          case 2:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.OUT_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.OUT_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.OUT_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalOUT[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "フラググループ"
          // Flags use group code 03 and FLG_NUM names.
          case 3:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.FLG_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.FLG_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.FLG_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalFLAG[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "ｲｰｻﾈｯﾄｸﾞﾙｰﾌﾟ"
          // Ethernet names use group code 04 and Ether_NUM names.
          case 4:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Ether_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Ether_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Ether_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalETHER[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "TP取込みｸﾞﾙｰﾌﾟ"
          // TP names use group code 05.
          case 5:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.TP_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.TP_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.TP_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalTP[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "ユーザグループ"
          // Multi names use group code 06.
          case 6:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Multi_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Multi_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Multi_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalMulti[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "内部ﾃﾞｰﾀｸﾞﾙｰﾌﾟ"
          // Free names use group code 07.
          case 7:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Free_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Free_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Free_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalFREE[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "ﾀｲﾏｰｸﾞﾙｰﾌﾟ"
          // Timer names use group code 08.
          case 8:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Tima_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Tima_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Tima_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalTIMER[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "カウンタｸﾞﾙｰﾌﾟ"
          // Counter names use group code 09.
          case 9:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Counta_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Counta_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Counta_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalCOUNTER[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "常時ｼﾘｱﾙON操作ｸﾞﾙｰﾌﾟ"
          // Only Serial_NUM names are sent here, under group code 0A, even though the read side
          // reserves 256 fields for this group.
          case 10:
            strCmd = strCmd + i.ToString("X2") + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Serial_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Serial_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Serial_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + i.ToString("X2") + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalSERIAL[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "時刻情報"
          case 11:
            // The clock group is sent under the fixed group code "0E" instead of i (11 would be
            // "0B").
            strCmd = strCmd + "0E" + Pos.ToString("X2");
            for (int slot = 0; slot <= Common.Clock_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == Common.Clock_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == Common.Clock_NUM)
                {
                  break;
                }
                else
                {
                  // Later clock frames must repeat 0E rather than i, or they would be sent under
                  // another group's code.
                  strCmd = "0HA" + "0E" + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalJIKOKU[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
          #endregion

          #region "TP取込み時刻情報"
          case 12:
            // The TP-time group uses the fixed group code "1C" instead of i.
            strCmd = strCmd + "1C" + Pos.ToString("X2");
            // The TP-time count comes from CommonData.TPJIKOKU_NUM, not from Common like the other
            // counts.
            for (int slot = 0; slot <= CommonData.TPJIKOKU_NUM; slot++)
            {
              if ((CmdCnt == 15) || (slot == CommonData.TPJIKOKU_NUM))
              {
                Cmd_buf.Add(strCmd);                                          //送信データ保管
                strCmd = strCmd + "\r\n";
                CmdCnt = 0;
                Pos++;
                if (!SendDataSingleRecieveUni(strCmd, 488, ref strEtherRsp))
                {
                  ret = false;
                  return ret;
                }
                if (slot == CommonData.TPJIKOKU_NUM)
                {
                  break;
                }
                else
                {
                  strCmd = "0HA" + "1C" + Pos.ToString("X2");
                }
              }

              strCmd = strCmd + CD.signalTPJIKOKU[slot].strMemo.PadRight(16, (Char)0);    //ユーザ記憶欄名称
              CmdCnt++;
            }
            break;
            #endregion

        }
      }
      // Reaching here means all twelve groups were sent; the last pass set Progress to UnitEnd +
      // UnitMax.
      return ret;
    }
    #endregion

    #region "ユーザ記憶欄名称読込み"
    //
    // ユーザ記憶欄名称読込み
    //

    public bool Read_0HB()
    {
      // Reads every memo name in one exchange and spreads the returned lines over the groups in a
      // fixed order.
      bool ret = true;
      string strCmd = "";                //コマンド作成
      List<string> strEtherRsp = new List<string>();            //応答データ
      int CmdCnt = 0;                    //送信データ保管用カウンター
      int Pos = 0;                       //記憶欄１６文字の位置

      // Read-back names always go into m_Comp_CommonData, the copy Send_0HA sends when UpCont is
      // set, never into the edited data.
      CommonData CD = MainWindow.m_Comp_CommonData;

      strCmd = "0HB" + "\r\n";     //Cmd
      // The reply arrives as a list of lines; Pos indexes the line and CmdCnt the 16-character
      // field within it.
      if (!SendDataSingleRecieveAscii_Con(strCmd, 4, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }

      // The read response packs every group back to back: CmdCnt and Pos carry over from one group
      // to the next instead of resetting. Each field is 16 characters, 15 fields per response
      // line. For example, a group of 20 after an empty start uses line 0 fields 0..14 and line 1
      // fields 0..4, and the next group continues at line 1 field 5.
      for (int i = 0; i < Common.IN_NUM; i++)
      {
        // The wrap check comes before the read. A group that ends exactly on field 15 leaves
        // CmdCnt at 15, so the next group starts on a new line.
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        // Trailing NUL padding from the device is removed so the memo holds only the entered text.
        CD.signalIN[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.OUT_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalOUT[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      // The group order here must match the order of the groups in the reply. Moving a loop shifts
      // every later group onto the wrong fields.
      for (int i = 0; i < Common.FLG_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalFLAG[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.Ether_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalETHER[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.TP_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalTP[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.Multi_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalMulti[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.Free_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalFREE[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.Tima_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalTIMER[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      for (int i = 0; i < Common.Counta_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalCOUNTER[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      // The serial group always occupies 256 sixteen-character fields in the response, whatever
      // Serial_NUM is. Only the first Serial_NUM are stored, but all 256 advance Pos/CmdCnt so the
      // clock and TP-time groups that follow stay aligned.
      for (int i = 0; i < 256; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        if (i < Common.Serial_NUM)
        {
          CD.signalSERIAL[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        }
        CmdCnt++;
      }

      // The clock group starts wherever the 256 serial fields end; it does not start from a fixed
      // line.
      for (int i = 0; i < Common.Clock_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalJIKOKU[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      // TP-time names come last and use CommonData.TPJIKOKU_NUM for their count, as in Send_0HA.
      for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
      {
        if (CmdCnt == 15)               //戻ってきた文の最後まで到達したら終る
        {
          Pos++;
          CmdCnt = 0;
        }
        CD.signalTPJIKOKU[i].strMemo = strEtherRsp[Pos].Substring(CmdCnt * 16, 16).Replace(Convert.ToChar(0).ToString(), "");
        CmdCnt++;
      }

      // Returns true once every group is filled; only a failed exchange returns false.
      return ret;
    }

    #endregion

    #region "公開メソッド"
    //==============================================================================
    //シーケンサ設置パラメータ情報読出し
    //------------------------------------------------------------------------------
    //@param  [in]  str       送信要求
    //@return String  シーケンサ設置パラメータの文字列
    //==============================================================================
    public string Send_0FW(string strSend)
    {
      // tmp receives the raw reply. Every failure path returns "" rather than a partial reply.
      string tmp = "";
      // The caller builds the whole request, CRLF included if needed; this method adds nothing to
      // it.
      if (!SendDataSingleRecieveAscii(strSend, 502, ref tmp))
      {
        return "";
      }

      // A valid reply must be longer than 8 characters. Unless request character 3 is '5', the
      // reply must echo the 3-character command and repeat request characters 4..7 at reply
      // positions 3..6. Any mismatch or send failure returns "".
      if (tmp.Length > 8)
      {
        // strSend[3] needs a request of at least 4 characters, and the comparison reads request
        // characters 4..7, so a checked request must be at least 8 long or Substring throws.
        // Example: request "ABC01234" passes only with a reply beginning "ABC1234". The || stops
        // at the first mismatch.
        if (strSend[3] != '5')
        {
          if ((tmp.Substring(0, 3) != strSend.Substring(0, 3)) || (tmp.Substring(3, 4) != strSend.Substring(4, 4)))
          {
            return "";
          }
        }
      }
      else {
        return "";
      }
      // The full reply, echo included, is returned to the caller.
      return tmp;
    }
    #endregion

    #region "バーコード読取条件出力"
    public bool Send_0EK()
    {
      // The result reports only whether the exchange succeeded.
      bool ret = true;
      string strCmd = "";
      string strEtherRsp = "";
      // As in Send_0EG, UpCont chooses between the edited settings and the last read-back copy.
      Common.G_Func_Barcode Barcode_Value = new Common.G_Func_Barcode();
      if (!Common.UpCont)
      {
        Barcode_Value = Common.g_Func_Barcode;
      }
      else
      {
        Barcode_Value = Common.g_Func_Barcode_Read;
      }
      //バーコード読取条件指定
      strCmd = "0EK";
      // Fixed layout matching Read_0EL. Each text field is NUL-padded to 10 characters and
      // followed by its real length in one hex digit, so the text must be at most 10 characters
      // (15 for the length digit). Cut_Start_How, Cut_End_How and KaigouCode are written in
      // decimal and stay one character only below 10.
      strCmd = strCmd + Barcode_Value.CutDatas[0].Cut_Start_How.ToString() +
                        Barcode_Value.CutDatas[0].ReadPosi.ToString("X4") +
                        Barcode_Value.CutDatas[0].CountText.PadRight(10, (Char)0) +
                        Barcode_Value.CutDatas[0].CountText.Length.ToString("X1") +
                        Barcode_Value.CutDatas[0].CountIndex.ToString("X2") +
                        Barcode_Value.CutDatas[0].Cut_End_How.ToString() +
                        Barcode_Value.CutDatas[0].ReadLength.ToString("X4") +
                        Barcode_Value.CutDatas[0].EndChar.PadRight(10, (Char)0) +
                        Barcode_Value.CutDatas[0].EndChar.Length.ToString("X1") +
                        Barcode_Value.KaigouCode.ToString() +
                        Barcode_Value.EndCode.PadRight(10, (Char)0) +
                        Barcode_Value.EndCode.Length.ToString("X1") +
                        Barcode_Value.CutDatas[0].Count_After.ToString("X1");
      // Positions on the wire: 3 start mode, 4..7 ReadPosi, 8..17 CountText, 18 its length, 19..20
      // CountIndex, 21 end mode, 22..25 ReadLength, 26..35 EndChar, 36 its length, 37 KaigouCode,
      // 38..47 EndCode, 48 its length, 49 Count_After. That makes 52 characters with CRLF.
      strCmd += "\r\n";
      // The reply is not checked, so a device that rejects the values still gives true here.
      if (!SendDataSingleRecieveAscii(strCmd, 40, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      return ret;
    }
    #endregion
    #region "バーコード読取条件読込み"
    public bool Read_0EL()
    {
      bool ret = true;
      string strCmd = "0EL";
      string strEtherRsp = "";
      strCmd += "\r\n";        //Cmd
      // A failed exchange returns false and leaves every read-back barcode condition unchanged.
      if (!SendDataSingleRecieveAscii(strCmd, 40, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      // Cut_Start_How is parsed as hex although Send_0EK writes it in decimal. The two give the
      // same character only for 0..9.
      Common.g_Func_Barcode_Read.CutDatas[0].Cut_Start_How = int.Parse(strEtherRsp.Substring(3, 1), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].ReadPosi = int.Parse(strEtherRsp.Substring(4, 4), System.Globalization.NumberStyles.HexNumber);
      // NUL padding is stripped, so text that really ends in NUL characters cannot be read back as
      // sent.
      Common.g_Func_Barcode_Read.CutDatas[0].CountText = strEtherRsp.Substring(8, 10).Replace(Convert.ToChar(0).ToString(), "");
      // Position 18, the CountText length digit that Send_0EK writes, is skipped; the text length
      // comes from stripping NUL instead. Positions 36 and 48 are skipped the same way.
      Common.g_Func_Barcode_Read.CutDatas[0].CountIndex = int.Parse(strEtherRsp.Substring(19, 2), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].Cut_End_How = int.Parse(strEtherRsp.Substring(21, 1), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].ReadLength = int.Parse(strEtherRsp.Substring(22, 4), System.Globalization.NumberStyles.HexNumber);
      Common.g_Func_Barcode_Read.CutDatas[0].EndChar = strEtherRsp.Substring(26, 10).Replace(Convert.ToChar(0).ToString(), "");
      // KaigouCode, like the start and end modes, is written in decimal and read as hex, which
      // agree only for 0..9.
      Common.g_Func_Barcode_Read.KaigouCode = int.Parse(strEtherRsp.Substring(37, 1), System.Globalization.NumberStyles.HexNumber);
      // EndCode's ten characters start at 38, after KaigouCode at 37.
      Common.g_Func_Barcode_Read.EndCode = strEtherRsp.Substring(38, 10).Replace(Convert.ToChar(0).ToString(), "");
      // The last field read is at 49, so the reply must be at least 50 characters.
      Common.g_Func_Barcode_Read.CutDatas[0].Count_After = int.Parse(strEtherRsp.Substring(49, 1), System.Globalization.NumberStyles.HexNumber);
      return ret;
    }
    #endregion
    #region "読み取り刻印条件出力"
    public bool Send_0EM()
    {
      bool ret = true;
      string strCmd = "";
      string strEtherRsp = "";
      Common.G_Func_Barcode Barcode_Value = new Common.G_Func_Barcode();
      // The same UpCont choice as the other barcode writes decides whether edited or read-back
      // values are sent.
      if (!Common.UpCont)
      {
        Barcode_Value = Common.g_Func_Barcode;
      }
      else
      {
        Barcode_Value = Common.g_Func_Barcode_Read;
      }

      strCmd = "0EM";
      // Ten one-hex-digit KindScan values, then ten SerialNum values each sent as SerialNum + 1 in
      // two hex digits. For example, SerialNum 0 is sent as "01". Read_0EN subtracts the 1 again.
      strCmd = strCmd + Barcode_Value.Write[0].KindScan.ToString("X1") +
                        Barcode_Value.Write[1].KindScan.ToString("X1") +
                        Barcode_Value.Write[2].KindScan.ToString("X1") +
                        Barcode_Value.Write[3].KindScan.ToString("X1") +
                        Barcode_Value.Write[4].KindScan.ToString("X1") +
                        Barcode_Value.Write[5].KindScan.ToString("X1") +
                        Barcode_Value.Write[6].KindScan.ToString("X1") +
                        Barcode_Value.Write[7].KindScan.ToString("X1") +
                        Barcode_Value.Write[8].KindScan.ToString("X1") +
                        Barcode_Value.Write[9].KindScan.ToString("X1") +
                        (Barcode_Value.Write[0].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[1].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[2].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[3].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[4].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[5].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[6].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[7].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[8].SerialNum + 1).ToString("X2") +
                        (Barcode_Value.Write[9].SerialNum + 1).ToString("X2");
      // The frame is 3 + 10 + 20 = 33 characters before CRLF. Write must hold at least ten
      // entries.
      strCmd += "\r\n";
      // Only the success of the exchange decides the result.
      if (!SendDataSingleRecieveAscii(strCmd, 40, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      return ret;
    }
    #endregion
    #region "読み取り刻印条件読込み"
    public bool Read_0EN()
    {
      bool ret = true;
      string strCmd = "0EN";
      string strEtherRsp = "";
      strCmd += "\r\n";        //Cmd
      // A failed exchange returns false and leaves KindScan and SerialNum as they were.
      if (!SendDataSingleRecieveAscii(strCmd, 40, ref strEtherRsp))
      {
        ret = false;
        return ret;
      }
      // Positions assume Write.Count is 10, with kinds at 3..12 and serial numbers from 13. With
      // another count the two regions would overlap or leave fields unread.
      for (int Cnt = 0; Cnt < Common.g_Func_Barcode_Read.Write.Count; Cnt++)
      {
        // Parsed as decimal, not hex, even though Send_0EM writes KindScan with "X1". The two only
        // agree for values 0..9.
        Common.g_Func_Barcode_Read.Write[Cnt].KindScan = int.Parse(strEtherRsp.Substring(3 + Cnt, 1));
      }

      for (int Cnt = 0; Cnt < Common.g_Func_Barcode_Read.Write.Count; Cnt++)
      {
        // Serial numbers sit after the ten one-character kinds, so entry Cnt starts at 13 + 2*Cnt;
        // for example entry 9 is at 31..32.
        Common.g_Func_Barcode_Read.Write[Cnt].SerialNum = int.Parse(strEtherRsp.Substring((13 + (Cnt * 2)), 2), System.Globalization.NumberStyles.HexNumber);
        // The device holds SerialNum + 1 (see Send_0EM). A zero is kept as zero rather than
        // becoming -1, so 0 and 1 on the wire both read back as 0.
        if (Common.g_Func_Barcode_Read.Write[Cnt].SerialNum != 0)
        {
          Common.g_Func_Barcode_Read.Write[Cnt].SerialNum--;
        }
      }
      // Both loops run over the same Write.Count, so every entry gets a kind and a serial number
      // from the same reply.
      return ret;
    }
    #endregion
  }
}
