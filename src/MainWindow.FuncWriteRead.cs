/*
 * Runs the USB exchange between the main window and a controller: it identifies the connected
 * unit, writes and reads its setting blocks, and resets the editor to defaults. Send0RV_Main reads
 * the identity reply, checks the model against Common.D_CONTROLLER_NO and stores the firmware
 * version in Common.g_CTVer. The version branches in Write_Pro, Write_Para and Read_Pro use
 * whatever it last stored when they choose which command blocks to send or read. Each transfer
 * method opens the handle with Common.ctrlUsbDevice.Ready_USB on the UI dispatcher and records
 * success in the shared usbAble field. It then goes through its blocks in a fixed order, stops at
 * the first failure, and closes the handle in its finally block, while test_num picks either the
 * full sequence or a single block. btn_clear_Click replaces the shared Common.g_Func_* data and
 * resets the window's display state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Printing;
using System.Drawing.Printing;
using System.Windows.Xps.Packaging;


namespace WelvaVia
{
     /// <summary>
     /// MainWindow.xaml の相互作用ロジック
     /// </summary>
    public partial class MainWindow : Window
    {
        #region USB通信

        /// <summary>
        /// Sends 0RV and returns true only when the reply has a numeric model field found in
        /// Common.D_CONTROLLER_NO and firmware no newer than Common.g_PCVer[1]. In mode 2 it also
        /// returns false when the firmware is older. On a successful exchange it fills
        /// Common.UpContNo, UpfileVer and UpContName and, for a listed model, Common.g_CTVer, which
        /// the version checks in the write and read methods depend on. Any refusal is shown to the
        /// user before returning.
        /// </summary>
        public bool Send0RV_Main(int Mode)
        {
            string strRecData = "";
            bool bRet = false;
            //0RV送信、受信
            if (!Common.ctrlUsbDevice.Send_0RV(out strRecData))
            {
                //通信失敗
                Common.g_ErrorNo = 11;
                if (Common.g_ErrorNo == 8)
                {
                    // Dispatcher.Invoke runs the dialog and the status-bar update on the UI thread
                    // and blocks until that delegate has finished, so the method does not move on
                    // while the message is being built.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {//エラー番号8
                        MessageBox_Ex_Window(0, 2, this.FindResource("不明なコマンドです").ToString() + "\r\n" + strRecData);
                        m_CommonData.StatusBarMsg = this.FindResource("不明なコマンドです").ToString();
                    }));
                }
                else if (Common.g_ErrorNo == 9)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {//エラー番号9
                        MessageBox_Ex_Window(0, 2, this.FindResource("不明なコマンドです").ToString() + "\r\n" + strRecData);
                        m_CommonData.StatusBarMsg = this.FindResource("不明なコマンドです").ToString();
                    }));
                }
                else if (Common.g_ErrorNo == 10)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {//エラー番号10
                        MessageBox_Ex_Window(0, 2, this.FindResource("コントローラが接続されていません").ToString() + "\r\n" + strRecData);
                        m_CommonData.StatusBarMsg = this.FindResource("コントローラが接続されていません").ToString();
                    }));
                }
                else if (Common.g_ErrorNo == 11)
                {
                    //通信タイムアウト
                    InstallCheck check = new InstallCheck();

                    // After a timeout, the message depends on whether the device driver is
                    // installed: the user gets connection steps if it is, or reinstall
                    // instructions if it is not.
                    if (check._InstallCheck() == true)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // The four checklist resources are joined with line breaks into one
                            // dialog. The status bar below gets only the short generic failure
                            // text.
                            MessageBox_Ex_Window(0, 2, this.FindResource("コントローラを認識できません。以下の項目をご確認ください。").ToString()
                                            + "\r\n\r\n"
                                            + this.FindResource("① コントローラの電源はONになっていますか?").ToString()
                                            + "\r\n"
                                            + this.FindResource("② USBケーブルが正しく接続されていますか?").ToString()
                                            + "\r\n"
                                            + this.FindResource("③ 一度コントローラの電源をOFFにして、再起動してください。").ToString()
                                            + "\r\n"
                                            + this.FindResource("④ 別の通信可能なUSBケーブルでお試しください。").ToString() + "\r\n");
                            m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                        }));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox_Ex_Window(0, 2, this.FindResource("デバイスドライバがインストールされていません。").ToString()
                                            + "\r\n"
                                            + this.FindResource("デバイスドライバとPCソフトの2つをアンインストールし、SUSのHPから再度ダウンロードしてください。").ToString());
                            m_CommonData.StatusBarMsg = this.FindResource("SiOのデバイスドライバをインストールしてください").ToString();
                        }));
                    }
                }
                else
                {
                    // Any other error code only changes the status bar and shows no dialog.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                    }));
                }
                // Every failure path ends here with false. The reply-derived fields and
                // Common.g_CTVer keep the values they had before this call.
                bRet = false;
            }
            else
            {
                // Fields of the reply are read at fixed offsets: model number at 3–12, version at
                // 13–22, controller name at 23–52. A reply shorter than 53 characters throws here,
                // and nothing in this method catches it.
                string tmpName = strRecData.Substring(3, 10);      //11 - 20
                // As a worked case, a reply whose characters 13–22 are "V01.30.05 " gives
                // tmpVersion "V01.30.05 ", which is then parsed below.
                string tmpVersion = strRecData.Substring(13, 10);  //21 - 30
                // The controller name takes the thirty characters right after the version field,
                // so the reply must hold at least 53 characters in total.
                string tmpContName = strRecData.Substring(23, 30); //31 - 60

                // UpContNo repeats the model slice with every space removed, so a padded field
                // "123456    " is stored as "123456".
                Common.UpContNo = strRecData.Substring(3, 10).Replace(" ", "");
                // Removing "V" and spaces turns "V01.30.05 " into "01.30.05" for UpfileVer. Every
                // "V" is removed, not just the first one.
                Common.UpfileVer = tmpVersion.Replace("V", "").Replace(" ", "");
                // Spaces are removed from inside the name too, so a name written with a gap is
                // stored joined.
                Common.UpContName = strRecData.Substring(23, 30).Replace(" ", "");

                // ShowText starts as the general not-supported message. It is replaced only when
                // the model is found in D_CONTROLLER_NO. It is shown only if AddText is set later.
                string ShowText = this.FindResource("このコントローラはSiO-X Programmerに対応していません。").ToString();
                // AddText doubles as the flag for the final dialog: if it stays empty, nothing is
                // shown.
                string AddText = "";
                //機種名取得
                int tmpInt = 0;
                // Only a purely numeric model field counts as a controller this tool can talk to.
                // A field such as "SIO..." fails the parse and falls through to the branch that
                // suggests a different programmer.
                if (int.TryParse(tmpName, out tmpInt) == true)
                {
                    // int.TryParse with default settings accepts leading and trailing spaces and a
                    // sign, so a padded numeric field passes. A ten-digit value larger than
                    // int.MaxValue fails and takes the non-numeric branch.
                    bRet = true;
                }

                if (bRet == true)
                {
                    // bRet is cleared so that it becomes true again only if one of the listed
                    // controller numbers matches.
                    bRet = false;

                    // The match is a substring test. An entry matches anywhere inside the
                    // ten-character model field, and the first match ends the search.
                    for (int i = 0; i < Common.D_CONTROLLER_NO.Length; i++)
                    {
                        //対応コントローラか?
                        if (tmpName.Contains(Common.D_CONTROLLER_NO[i]))
                        {
                            //対応
                            bRet = true;
                            break;
                        }
                    }
                    //対応コントローラ?
                    if (bRet == true)
                    {
                        // The version text shown in the window is the name and version with spaces
                        // removed, plus a trailing space. For example, name "CTRL A" and
                        // "V01.30.05 " give "CTRLA V01.30.05 ".
                        m_CommonData.Version = tmpContName.Replace(" ", "") + " " + tmpVersion.Replace(" ", "") + " ";
                        // From here on, any message shown uses the version-mismatch text instead
                        // of the general not-supported one.
                        ShowText = this.FindResource("このコントローラは本バージョンに対応していません。").ToString();

                        //バージョン取得
                        string[] tmp2VerName = tmpVersion.Replace("V", "").Replace(" ", "").Split('.');
                        //SIO,MIO-2ではPCVer = （数字上２桁）.（数字下２桁） = tmp2VerName[0].[1]
                        double d;
                        // The version field has the form "Vaa.bb.cc" once "V" and spaces are
                        // removed. The first two parts join with the locale decimal separator into
                        // g_CTVer[0], so "V01.30.05" gives 1.30 here and 5 below. A field with
                        // fewer than three dot-separated parts throws an IndexOutOfRangeException.
                        if (Ex_France.TryParseFloat(tmp2VerName[0] + m_CommonData.D_DP + tmp2VerName[1], out d))
                        {
                            Common.g_CTVer[0] = d;
                        }

                        // If either parse fails, the matching Common.g_CTVer slot keeps the value
                        // from an earlier call, and the comparisons below use that value.
                        double d2;
                        if (Ex_France.TryParseFloat(tmp2VerName[2], out d2))
                        {
                            Common.g_CTVer[1] = d2;
                        }
                        // Firmware newer than the version this PC tool supports is rejected, and
                        // the user is told to download a newer tool.
                        if (Common.g_CTVer[0] > Common.g_PCVer[1])
                        {
                            //エラー表示
                            AddText = this.FindResource("最新のSiO-X Programmerをダウンロードしてください。").ToString();
                            // The firmware-too-new case ends with false, and the final dialog
                            // shows the version-mismatch text together with the download hint.
                            bRet = false;
                        }

                    }
                    else
                    {
                        // A numeric model missing from the list keeps the general not-supported
                        // text and adds the download hint.
                        AddText = this.FindResource("最新のSiO-X Programmerをダウンロードしてください。").ToString();
                    }
                    // Mode 1 and mode 0 skip the firmware check. Mode 2 additionally offers an
                    // update when the firmware is older than the supported version.
                    if (Mode == 1)
                    {
                        //バージョンチェックしない
                    }
                    else if (Mode == 2)
                    {
                        //コントローラ指定のバージョンよりも低い場合
                        if (Common.g_CTVer[0] < Common.g_PCVer[1])
                        {
                            // Only a true result from this dialog starts the update. The supported
                            // version is formatted with two decimals, so a stored 1.3 is shown as
                            // "1.30".
                            if (MessageBox_Ex_Window(1, 2, this.FindResource("お使いのコントローラは対応バージョンではありません。").ToString()
                                        + "\r"
                                        + this.FindResource("【対応バージョン】").ToString()
                                        + Common.g_PCVer[1].ToString("F2")
                                        + "\r\r"
                                        + this.FindResource("登録するにはコントローラのアップデートが必要です。").ToString()
                                        + "\r"
                                        + this.FindResource("コントローラを対応バージョンへアップデートしますか？").ToString()
                                        + "\r\r") == true)
                            {
                                //USBを一度切る
                                Common.ctrlUsbDevice.CloseDeviceHandle();
                                // The shared flag is cleared together with the handle, so a
                                // finally block that checks usbAble does not close the handle a
                                // second time.
                                usbAble = false;
                                UpdateWindow update = new UpdateWindow();
                                // Gives the update window this window's resource dictionary, so
                                // its FindResource lookups see the same entries.
                                update.Resources = this.Resources;
                                // ShowDialog blocks until the update window closes, and the USB
                                // handle stays closed for that whole time.
                                update.ShowDialog();

                                //USBを接続しなおす
                                Common.ctrlUsbDevice.Ready_USB(Handle);//USBの準備
                            }
                            // Mode 2 returns false whether or not the user accepts the update, so
                            // registration never continues on older firmware in this call.
                            return false;
                        }
                        else
                        {
                            //登録可能
                        }
                    }
                    else if (Mode == 0)
                    {
                    }

                }
                else
                {
                    // Substring(0, 3) throws if tmpName is shorter than three characters. It is
                    // only reached when the model field is not numeric.
                    if (tmpName.Substring(0, 3) == "SIO")
                    {
                        AddText = this.FindResource("SiO-Programmerをダウンロードしてください。").ToString();
                    }
                    else if (tmpName.Substring(0, 3) == "MIO")
                    {
                        AddText = this.FindResource("MiO-Programmerをダウンロードしてください。").ToString();
                    }
                    else
                    {
                        AddText = this.FindResource("最新のSiO-X Programmerをダウンロードしてください。").ToString();
                    }
                }

                // The message is only shown when a reason was set. A supported controller with
                // matching firmware leaves AddText empty.
                if (AddText != "")
                {
                    //エラー表示
                    MessageBox_Ex_Window(0, 2, ShowText + "\r\n" + AddText);
                }
            }
            // True only when the model passed both checks and, in mode 2, the firmware was not
            // older. Showing the final dialog does not change this result.
            return bRet;
        }

        //書き換え
        public bool Write_Pro()
        {
            // bRet is captured by the dispatcher lambdas below, so a failure set inside them is
            // visible on this thread once Invoke returns.
            bool bRet = true;
            // Every early return inside this try still runs the finally block, which closes the
            // handle if it was opened and calls DebugTxtDisplay.
            try
            {
                // usbAble records whether the handle was opened. The finally block closes the
                // handle only when it is true, so a failed open is never closed.
                usbAble = false;
                //USB
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Ready_USB is called on the UI thread with this window's Handle, and its
                    // result alone decides whether anything is sent.
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) != true)
                    {
                        usbAble = false;
                        bRet = false;
                        // This return only leaves the lambda. The bRet check after Invoke is what
                        // ends the method.
                        return;
                    }
                    else
                    {
                        usbAble = true;
                    }
                }));

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = true;
                // By this point the lambda has already set usbAble to true. Setting it again keeps
                // the finally block's close in step with the open handle.
                usbAble = true;
                //送信、受信
                if (test_num == 0)
                {
                    //コントローラ情報登録
                    if (Common.ctrlUsbDevice.Send_0JA() == false)
                    {
                        // From here on, each step returns false at the first failed send. Blocks
                        // after the failing one are not sent, and the handle is still closed by
                        // the finally block.
                        bRet = false;
                        return bRet;
                    }

                    // Firmware 1.30 and later uses 0KC for the repeat settings; older firmware
                    // uses 0KA.
                    if (1.3 <= Common.g_CTVer[0])
                    {
                        // Worked case: with Common.g_CTVer[0] at 1.25, 0KA is sent instead of 0KC
                        // and 0EO is skipped below. The checksum block is still sent because 1.25
                        // is at least 1.2.
                        if (Common.ctrlUsbDevice.Send_0KC() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                    else
                    {
                        if (Common.ctrlUsbDevice.Send_0KA() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }

                    if (Common.ctrlUsbDevice.Send_0GA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }


                    if (Common.ctrlUsbDevice.Send_0CF() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //Busyフラグをオフ
                    if (Common.ctrlUsbDevice.Send_0XF() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Send_0DI() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Send_0DC() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Send_0EA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    // 0EO uses the same 1.30 threshold as the 0KC choice above. Firmware that gets
                    // 0KC therefore always gets 0EO as well.
                    if (1.3 <= Common.g_CTVer[0])
                    {
                        if (Common.ctrlUsbDevice.Send_0EO() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                    //UI上書き送信
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // 0EE and 0EG are sent through the dispatcher on the UI thread, unlike the
                        // sends around them. Their failure is recorded in bRet and checked after
                        // each Invoke.
                        if (Common.ctrlUsbDevice.Send_0EE() == false)
                        {
                            bRet = false;
                        }
                    }));

                    if (bRet == false)
                    {
                        return bRet;
                    }
                    //UI下書き送信
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (Common.ctrlUsbDevice.Send_0EG() == false)
                        {
                            bRet = false;
                        }
                    }));

                    if (bRet == false)
                    {
                        return bRet;
                    }
                    //シリアル設定イニシャル
                    if (Common.ctrlUsbDevice.Send_0LA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    // The checksum and extra blocks exist only on firmware 1.20 and later.
                    if (1.2 <= Common.g_CTVer[0])
                    {//1.20以上
                        //チェックサム送信
                        if (Common.ctrlUsbDevice.Send_0EK() == false)
                        {
                            // Firmware "01.20" parses to the same double as the literal 1.2, so
                            // the comparison above is true exactly at version 1.20.
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Send_0EM() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Send_0DL() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Send_0DN() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Send_0DP() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Send_0CG() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }

                    // Sets the progress bar to the end of this unit once the full write has
                    // succeeded.
                    m_CommonData.Progress = m_CommonData.UnitEnd + m_CommonData.UnitMax;
                }
                else if (test_num == 1)
                {
                    //コントローラ情報登録
                    if (Common.ctrlUsbDevice.Send_0JA() == false)
                    {
                        // The remaining test_num values send one block or a short group each,
                        // using the same open, send and close pattern as the full sequence.
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 2)
                {
                    //UI繰り返し設定
                    if (Common.ctrlUsbDevice.Send_0KA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 3)
                {
                    //イニシャル送信
                    if (Common.ctrlUsbDevice.Send_0GA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 4)
                {
                    //ハードウエアタイマ
                    if (Common.ctrlUsbDevice.Send_0XF() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 5)
                {
                    //タイマ＆カウント
                    if (Common.ctrlUsbDevice.Send_0DI() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Send_0DC() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 6)
                {
                    //SR-Free
                    if (Common.ctrlUsbDevice.Send_0EA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 7)
                {
                    //シリアル設定
                    if (Common.ctrlUsbDevice.Send_0LA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 10)
                {
                    if (Common.ctrlUsbDevice.Send_0CF() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 11)
                {
                    //DHCP送信
                    if (Common.ctrlUsbDevice.Send_0FA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //現在時刻反映
                    if (parametar.Date_Now_RadioButton.IsChecked == true)
                    {
                        // The date is refreshed from the current time just before 0CA, so the
                        // clock value sent is up to date. It is refreshed only when the "now"
                        // option is selected.
                        parametar.date_update();
                    }
                    //現在時刻送信
                    if (Common.ctrlUsbDevice.Send_0CA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 12)
                {
                    //現在時刻反映
                    if (parametar.Date_Now_RadioButton.IsChecked == true)
                    {
                        parametar.date_update();
                    }
                    //現在時刻送信
                    if (Common.ctrlUsbDevice.Send_0CA() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 13)
                {
                    //カレンダーイニシャル
                    //現在時刻反映
                    if (parametar.Date_Now_RadioButton.IsChecked == true)
                    {
                        parametar.date_update();
                    }
                    //0RV送信
                    if (Send0RV_Main(0) == false)
                    {
                        // Send0RV_Main runs over the handle that is already open. Mode 0 never
                        // reaches the update path that closes the handle, so the 0CJ and 0CI steps
                        // that follow use the same connection.
                        bRet = false;
                        return bRet;
                    }
                    // On 1.30 and later, the value read by 0CJ is sent straight back with 0CI, so
                    // Send0RV_Main must come first to refresh g_CTVer.
                    if (1.3 <= Common.g_CTVer[0])
                    {
                        int intData = 0;
                        // 0CJ reads a value from the controller into intData. The next step sends
                        // that same value back with 0CI.
                        if (Common.ctrlUsbDevice.Read_0CJ(out intData, 0) == false)
                        {
                            bRet = false;
                            return bRet;
                        }

                        if (Common.ctrlUsbDevice.Send_0CI(intData) == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                }
                // Reached with true when every step succeeded. It is also reached for a test_num
                // with no branch, such as 8, which opens and closes the handle without sending
                // anything.
                return bRet;
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user, and the method then returns false.
                MessageBox.Show(ex.Message);
                // The exception message goes to a plain MessageBox and the method reports failure.
                // The finally block still closes the handle.
                bRet = false;
            }
            finally
            {
                // The handle is closed on the UI thread, the same thread that opened it, and only
                // when the open succeeded.
                if (usbAble == true)
                {
                    //USB終了
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                    usbAble = false;
                }
                // Called after every outcome, including early returns and exceptions.
                DebugTxtDisplay();
            }
            // Reached only after the catch block, so the value here is always false.
            return bRet;
        }

        /// <summary>
        /// Sends network settings, optionally the current clock when bJikokou is true, and then the
        /// 0LE and 0FD blocks. 0FD is sent only on firmware 1.30 and later.
        /// </summary>
        private bool Write_Para(bool bJikokou)
        {
            // bRet starts true and becomes false at the first failed step. The dispatcher lambdas
            // write to it as well.
            bool bRet = true;
            try
            {
                // This uses the same open pattern as Write_Pro: usbAble is set inside the
                // dispatcher call and decides whether the finally block closes the handle.
                usbAble = false;
                //USB
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) != true)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    else
                    {
                        usbAble = true;
                    }
                }));
                // A failed open returns here before any network block is sent.
                if (bRet == false)
                {
                    return bRet;
                }
                bRet = true;
                usbAble = true;

                //DHCP送信
                if (Common.ctrlUsbDevice.Send_0FA() == false)
                {
                    bRet = false;
                    return bRet;
                }

                if (Common.ctrlUsbDevice.Send_0FC() == false)
                {
                    bRet = false;
                    return bRet;
                }
                // Stop is set true once both network blocks have gone through. This method never
                // resets it.
                m_CommonData.Stop = true;

                // The clock is only sent when the "now" option is selected. The date is refreshed
                // just before 0CA so that the value sent is current.
                if (bJikokou == true)
                {
                    // The whole clock step runs in one dispatcher call. If the "now" option is not
                    // selected, no clock is sent even when bJikokou is true.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        //現在時刻反映
                        if (parametar.Date_Now_RadioButton.IsChecked == true)
                        {
                            parametar.date_update();
                            //現在時刻送信
                            if (Common.ctrlUsbDevice.Send_0CA() == false)
                            {
                                bRet = false;
                            }
                        }
                    }));
                }

                // A failed 0CA inside the lambda shows up only here, through the captured bRet.
                if (bRet == false)
                {
                    return bRet;
                }

                if (Common.ctrlUsbDevice.Send_0LE() == false)
                {
                    bRet = false;
                    return bRet;
                }

                // 0FD uses the same 1.30 threshold as the other newer-firmware blocks. On older
                // firmware the method ends after 0LE.
                if (1.3 <= Common.g_CTVer[0])
                {
                    if (Common.ctrlUsbDevice.Send_0FD() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are shown and turned into false, and the finally block still closes
                // the handle.
                MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (usbAble == true)
                {
                    //USB終了
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                    usbAble = false;
                }
            }
            // True only when every step that ran succeeded.
            return bRet;
        }

        //書き換え後のパラメータ読み取り
        private bool Read_Para_AfterWrite(bool bBefore, string dhcp)
        {
            // Reopens the handle after a parameter write and reads the network settings back with
            // 0FB. It then copies selected fields from m_Comp_CommonData into
            // m_CommonData.etherData: the MAC every time, and the IP, mask and gateway only in the
            // case described below. It returns false if the open or the read fails.
            bool bRet = true;
            try
            {
                // Uses the same open pattern as the other transfer methods, with usbAble deciding
                // whether the finally block closes the handle.
                usbAble = false;
                //USB
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) != true)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    else
                    {
                        usbAble = true;
                    }
                }));
                // A failed open returns before 0FB is read, so m_CommonData.etherData is left
                // untouched.
                if (bRet == false)
                {
                    return bRet;
                }
                bRet = true;
                usbAble = true;

                //0FB
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The read and every restore run in one dispatcher call. A failed read leaves
                    // the lambda with bRet false, and none of the fields are overwritten.
                    if (Common.ctrlUsbDevice.Read_0FB() == false)
                    {
                        bRet = false;
                        return;
                    }

                    //MACアドレスは変更不可なので、保存して戻す
                    m_CommonData.etherData.MACAddress1 = m_Comp_CommonData.etherData.MACAddress1;//mac
                    m_CommonData.etherData.MACAddress2 = m_Comp_CommonData.etherData.MACAddress2;//mac
                    m_CommonData.etherData.MACAddress3 = m_Comp_CommonData.etherData.MACAddress3;//mac
                    m_CommonData.etherData.MACAddress4 = m_Comp_CommonData.etherData.MACAddress4;//mac
                    m_CommonData.etherData.MACAddress5 = m_Comp_CommonData.etherData.MACAddress5;//mac
                    m_CommonData.etherData.MACAddress6 = m_Comp_CommonData.etherData.MACAddress6;//mac
                    // With bBefore true, only the MAC fields are restored and no restart message
                    // is shown.
                    if (bBefore == false)
                    {//登録時

                        //登録前がAutoならIP等は戻す、HandならIP等は変えたまま
                        if (m_Comp_CommonData.etherData.DHCPAuto == true)
                        {
                            // Example: if the earlier setting was automatic, the IP address in
                            // m_CommonData returns to the four values held in m_Comp_CommonData,
                            // whatever 0FB has just read.
                            m_CommonData.etherData.IpAdress1 = m_Comp_CommonData.etherData.IpAdress1;//IP等を保存して前のままにする
                            m_CommonData.etherData.IpAdress2 = m_Comp_CommonData.etherData.IpAdress2;
                            m_CommonData.etherData.IpAdress3 = m_Comp_CommonData.etherData.IpAdress3;
                            m_CommonData.etherData.IpAdress4 = m_Comp_CommonData.etherData.IpAdress4;

                            m_CommonData.etherData.SubnetMask1 = m_Comp_CommonData.etherData.SubnetMask1;
                            m_CommonData.etherData.SubnetMask2 = m_Comp_CommonData.etherData.SubnetMask2;
                            m_CommonData.etherData.SubnetMask3 = m_Comp_CommonData.etherData.SubnetMask3;
                            m_CommonData.etherData.SubnetMask4 = m_Comp_CommonData.etherData.SubnetMask4;

                            m_CommonData.etherData.DefaultGateway1 = m_Comp_CommonData.etherData.DefaultGateway1;
                            m_CommonData.etherData.DefaultGateway2 = m_Comp_CommonData.etherData.DefaultGateway2;
                            m_CommonData.etherData.DefaultGateway3 = m_Comp_CommonData.etherData.DefaultGateway3;
                            m_CommonData.etherData.DefaultGateway4 = m_Comp_CommonData.etherData.DefaultGateway4;
                        }
                        // A change between automatic and manual addressing only takes effect after
                        // the controller restarts, so the user is told to power-cycle it.
                        if (m_Comp_CommonData.etherData.DHCP != dhcp)
                        {
                            // The comparison uses string inequality, which is ordinal. Any
                            // difference between the stored DHCP text and the dhcp argument shows
                            // this message.
                            MessageBox_Ex_Window(1, 0, this.FindResource("パラメータのアドレス設定(自動/手動)が切り替わりました。").ToString() + "\r\n" + this.FindResource("反映させるには一度コントローラの電源を切り、再起動してください。").ToString());
                        }

                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (usbAble == true)
                {
                    //USB終了
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                    usbAble = false;
                }
                // Called after every outcome, as in Write_Pro.
                DebugTxtDisplay();
            }
            // False after a failed open, a failed 0FB read or an exception, and true otherwise.
            return bRet;
        }

        //読み込み
        public bool Read_Pro()
        {
            bool bRet = true;
            try
            {
                // usbAble is cleared before the open, so an open that throws leaves the finally
                // block with nothing to close.
                usbAble = false;
                //USB
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) != true)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    else
                    {
                        usbAble = true;
                    }
                }));
                if (bRet == false)
                {
                    return bRet;
                }

                // usbAble is not set again here. The lambda above has already set it to true on a
                // successful open.
                bRet = true;

                //パラメーター保存
                Common.g_Func_Tima_Read = Tima_Reset(9999, Common.g_Func_Tima_Read);
                // The _Read stores are replaced by their reset helpers' results on every call,
                // whatever test_num is. After a single-block read, the stores not read hold only
                // what those helpers return.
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

                // test_num 0 reads the full set in roughly the order that Write_Pro writes it, and
                // returns false at the first failed read.
                if (test_num == 0)
                {
                    //コントローラ情報読み込み
                    if (Common.ctrlUsbDevice.Read_0JB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //UI繰り返し情報
                    if (1.3 <= Common.g_CTVer[0])
                    {
                        // The 1.30 threshold matches Write_Pro's choice between 0KC and 0KA, so
                        // each firmware version reads back the form it was written with.
                        if (Common.ctrlUsbDevice.Read_0KD() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                    else
                    {
                        if (Common.ctrlUsbDevice.Read_0KB() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                    // Stop is set true before the initial-settings reads, false before 0EJ and
                    // true again after it.
                    m_CommonData.Stop = true;
                    //イニシャル情報読み込み
                    if (Common.ctrlUsbDevice.Read_0GB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Read_0CE() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //ハードウエアタイマー
                    if (Common.ctrlUsbDevice.Read_0XH() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //タイマー＆カウント
                    if (Common.ctrlUsbDevice.Read_0DJ() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Read_0DD() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    m_CommonData.Stop = false;
                    //UI上書き
                    if (Common.ctrlUsbDevice.Read_0EJ() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    m_CommonData.Stop = true;
                    // 0.7272727272727273 is 8/11, so the bar moves to about 73% of this unit. For
                    // example, UnitMax 110 advances it by 80.
                    m_CommonData.Progress = m_CommonData.UnitEnd + (int)((double)m_CommonData.UnitMax * (0.7272727272727273));

                    // 0EP is read only on 1.30 and later, the same threshold used for the other
                    // newer blocks.
                    if (1.3 <= Common.g_CTVer[0])
                    {
                        //省エネ下書き
                        if (Common.ctrlUsbDevice.Read_0EP() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                    //SR-FREE
                    string ShutFlgLog;
                    // 0EF returns a text value through its out parameter in addition to its
                    // success flag.
                    if (Common.ctrlUsbDevice.Read_0EF(out ShutFlgLog) == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //シリアル設定
                    if (Common.ctrlUsbDevice.Read_0EH() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    //LAN
                    if (Common.ctrlUsbDevice.Read_0LB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }

                    // The 1.20 block reads the counterparts of the checksum and extra blocks that
                    // Write_Pro sends under the same threshold.
                    if (1.2 <= Common.g_CTVer[0])
                    {
                        if (Common.ctrlUsbDevice.Read_0EL() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Read_0EN() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Read_0DM() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Read_0DO() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Read_0DQ() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                        if (Common.ctrlUsbDevice.Read_0CH() == false)
                        {
                            bRet = false;
                            return bRet;
                        }
                    }
                }
                else if (test_num == 1)
                {
                    //コントローラ情報読み込み
                    if (Common.ctrlUsbDevice.Read_0JB() == false)
                    {
                        // The single-block branches below read one block or a short group each. A
                        // test_num with no branch reads nothing and returns true.
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 2)
                {
                    //UI繰り返し情報
                    if (Common.ctrlUsbDevice.Read_0KB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 3)
                {
                    //イニシャル情報読み込み
                    if (Common.ctrlUsbDevice.Read_0GB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 4)
                {
                    //ハードウエアタイマー
                    if (Common.ctrlUsbDevice.Read_0XH() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 5)
                {
                    //タイマー＆カウント
                    if (Common.ctrlUsbDevice.Read_0DJ() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (Common.ctrlUsbDevice.Read_0DD() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 6)
                {
                    //UI上書き
                    if (Common.ctrlUsbDevice.Read_0EJ() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 7)
                {
                    //LAN
                    if (Common.ctrlUsbDevice.Read_0LB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 10)
                {
                    if (Common.ctrlUsbDevice.Read_0CE() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 11)
                {
                    //DHCP読み込み
                    if (Common.ctrlUsbDevice.Read_0FB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    // test_num 11 reads the network block and then the clock. test_num 12 reads
                    // only the clock.
                    if (Common.ctrlUsbDevice.Read_0CB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 12)
                {
                    if (Common.ctrlUsbDevice.Read_0CB() == false)
                    {
                        bRet = false;
                        return bRet;
                    }
                }
                else if (test_num == 20)
                {
                    //MCメモリダンプ
                    if (Common.ctrlUsbDevice.Read_0HB() == false)
                    {
                        // test_num 20 reads 0HB, a block that has no write branch in Write_Pro.
                        bRet = false;
                        return bRet;
                    }
                }
                DebugTxtDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Exceptions are shown in a plain MessageBox and turned into false.
                bRet = false;
            }
            finally
            {
                // Unlike the write paths, both the check and the close run inside one dispatcher
                // call here.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (usbAble == true)
                    {
                        //USB終了
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        // The flag is cleared inside the same dispatcher call as the close, so the
                        // check and the reset happen together on the UI thread.
                        usbAble = false;
                    }
                }));
                DebugTxtDisplay();
            }
            // False after a failed open, a failed read or an exception, and true otherwise.
            return bRet;

        }
        #endregion

        #region クリア

        //すべてクリア処理
        public void btn_clear_Click(object sender, RoutedEventArgs e)
        {
            //すべてクリア確認
            if (MessageBox_Ex_Window(1, 0, this.FindResource("すべてのデータを初期化します。よろしいですか？").ToString()) != true)
            {
                // Cancelling leaves all data, the undo state and the display unchanged.
                return;
            }
            // UndoFlg stays false while the data is being cleared and is set back to true at the
            // end, before undo_redo_setting runs.
            Common.UndoFlg = false;

            //全処理のクリア
            Common.g_Func_Tima.Clear();
            // The function lists are emptied in place, while the single-record settings below are
            // replaced by new instances.
            Common.g_Func_Counta.Clear();
            Common.g_Func_Multi.Clear();
            Common.g_Func_Free.Clear();
            Common.g_Func_Serial.Clear();
            Common.g_Func_Serial_Set = new Common.G_Func_Serial_Set();
            Common.g_Func_Barcode = new Common.G_Func_Barcode();
            Common.g_Func_INIT = new Common.G_Func_INIT();
            Common.g_Func_ONOFFroop = new Common.G_Func_ONOFFroop();
            Common.g_Func_Hardtima = new Common.G_Func_Hardtima();
            Common.g_Func_Clock.Clear();
            // The program and log views and the free text are cleared after the shared data, so
            // they are reset from empty lists.
            ProgramClear();
            ProgramClear_Log();
            Log_FreeTextClear();

            EtherPameterClear();
            CTDateClear();
            BarDateClear();
            m_CommonData.etherData.ControllerName = "";

            // Ini_Value_Set runs after all the clears, so the values it sets are not wiped by the
            // calls above.
            Ini_Value_Set();

            //ターミナルクリア
            m_CommonData.SeriTest.Time = "";

            //シミュレーターの色
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                // The loop covers outputs first and then flags. With OUT_NUM 8, for example, i =
                // 10 selects flag index 2.
                ProgramData PD = new ProgramData();
                ProgramData PD2 = new ProgramData();
                if (i < Common.OUT_NUM)
                {
                    PD = m_CommonData.programOutData[i];
                    PD2 = m_Comp_CommonData.programOutData[i];
                }
                else
                {
                    PD = m_CommonData.programFlgData[i - Common.OUT_NUM];
                    PD2 = m_Comp_CommonData.programFlgData[i - Common.OUT_NUM];
                }
                // Only the colour selection of the current output or flag is cleared.
                PD.SelColorClear();
            }

            FileName_Changed(2);
            //TreeViewを０に戻すだけ
            if (FunctionPanel.Children.Count != 0)
            {
                // The cast assumes the panel's first child is a Main_Function. Any other control
                // there throws InvalidCastException.
                WelvaVia.UserControls.Main_Function MF = (WelvaVia.UserControls.Main_Function)FunctionPanel.Children[0];
                // Only the first child of the change panel is removed before the tree is redrawn.
                if (MF.pnl_UserControl_Chenge.Children.Count != 0) { MF.pnl_UserControl_Chenge.Children.RemoveAt(0); }
                MF.Disp_Tree_Chenge();
            }

            Common.UndoFlg = true;
            // undo_redo_setting runs after UndoFlg is set back to true, so it sees the flag as
            // true.
            undo_redo_setting();
            // The completion message is set only after every reset step above has run.
            m_CommonData.StatusBarMsg = this.FindResource("初期化が完了しました。").ToString();
        }
        #endregion
    }
}
