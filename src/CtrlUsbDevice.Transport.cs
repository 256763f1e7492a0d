using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;

namespace WelvaVia
{
    /*-------------------------------------------------------------------------------------------

    通信クラス（USB転送部）

    Every Send_ and Read_ command goes through the members here: the device is opened with
    Ready_USB, each command is one write of the frame and one reply read into a buffer of
    myWinUsbDevice.myDevInfo.receiveBufMaxSize bytes, and CloseDeviceHandle releases the device.
    A reply buffer is always the full size and zero-filled, so the callers' fixed-offset
    Substring calls on the decoded text read NULs rather than running off the end.

    ---------------------------------------------------------------------------------------------*/

    public partial class CtrlUsbDevice
    {
        #region フィールド

        /// <summary>
        /// ASCIIの送受信用エンコーダ（コマンド、16進数データ）
        /// </summary>
        public Encoding myEncoderAscii = Encoding.ASCII;

        /// <summary>
        /// Unicodeの送受信用エンコーダ（名称、メモなどの文字列）。
        /// The controller carries text as UTF-16 little endian, the same as _0HB_analysis decodes.
        /// </summary>
        public Encoding myEncoderUni = Encoding.Unicode;

        /// <summary>
        /// WinUSBデバイスアクセス
        /// </summary>
        public WinUsbDevice myWinUsbDevice = new WinUsbDevice();

        /// <summary>
        /// デバイスの検索
        /// </summary>
        private DeviceManagement myDeviceManagement = new DeviceManagement();

        /// <summary>
        /// 0MAの受信時間計測（パケット12、19で区切って出力する）
        /// </summary>
        public Stopwatch sw2 = new Stopwatch();

        /// <summary>
        /// メイン画面（メッセージ表示、リソース文字列の取得）
        /// </summary>
        public MainWindow FrmMain;

        /// <summary>
        /// モニタ中のシリアル受信ログ画面（MonitorWindowが設定する）
        /// </summary>
        public Forms.MonitorSerialWin MonitorSerialWin;

        /// <summary>
        /// モニタ中のバーコード一致リスト画面（MonitorWindowが設定する）
        /// </summary>
        public Forms.MonitorBarcodeWin MonitorBarcodeWin;

        /// <summary>
        /// 0MAで受信したバーコード一致フラグ。[バーコード設定No][登録No-1]
        /// Read_0MA builds it on its first call.
        /// </summary>
        public List<List<Boolean>> barList = new List<List<Boolean>>();

        /// <summary>
        /// デバイスをオープン中か
        /// </summary>
        private bool m_bDeviceOpened = false;

        /// <summary>
        /// 送信と受信の組を他スレッドの送受信と混ぜないためのロック
        /// </summary>
        private readonly object m_lockTransfer = new object();

        #endregion

        #region メソッド：デバイスのオープン・クローズ

        /// <summary>
        /// USBデバイス（コントローラ）をオープンする。
        /// hWnd is the window the device is opened for; DeviceManagement registers it for the
        /// controller's arrival and removal notices. When no controller is found the user gets
        /// the "controller not connected" message here, so the callers only set their status
        /// bar text. Returns true when the device is open (also when it already was).
        /// </summary>
        public bool Ready_USB(IntPtr hWnd)
        {
            return OpenController(hWnd, null);
        }

        /// <summary>
        /// モニタ画面からのオープン。Ready_USB と同じだが、接続されていない場合のメッセージは
        /// モニタ画面を親にして表示する。
        /// </summary>
        public bool Ready_USB_Monitor(IntPtr hWnd, MonitorWindow monitorWindow)
        {
            return OpenController(hWnd, monitorWindow);
        }

        /// <summary>
        /// USBデバイスを開放する。開いていない時は何もしない。
        /// </summary>
        public void CloseDeviceHandle()
        {
            lock (m_lockTransfer)
            {
                if (m_bDeviceOpened)
                {
                    myWinUsbDevice.CloseDeviceHandle();
                }
                m_bDeviceOpened = false;
            }
        }

        private bool OpenController(IntPtr hWnd, MonitorWindow monitorWindow)
        {
            lock (m_lockTransfer)
            {
                // The callers open the device for each job and close it at the end, and some of
                // them call Ready_USB again while the handle is still held; that keeps the handle.
                if (m_bDeviceOpened)
                {
                    return true;
                }

                string devicePathName = "";
                if (myDeviceManagement.FindDevice(hWnd, ref devicePathName))
                {
                    if (myWinUsbDevice.GetDeviceHandle(devicePathName))
                    {
                        if (myWinUsbDevice.InitializeDevice())
                        {
                            m_bDeviceOpened = true;
                            return true;
                        }
                        myWinUsbDevice.CloseDeviceHandle();
                    }
                }
                m_bDeviceOpened = false;
            }

            // コントローラ未接続
            Common.g_ErrorNo = 10;
            ShowNotConnected(monitorWindow);
            return false;
        }

        /// <summary>
        /// 「コントローラが接続されていません」を表示する（UIスレッドで）。
        /// </summary>
        private void ShowNotConnected(MonitorWindow monitorWindow)
        {
            MainWindow main = FrmMain != null ? FrmMain : Common.main;
            if (Application.Current == null || (main == null && monitorWindow == null))
            {
                return;
            }
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (monitorWindow != null)
                {
                    monitorWindow.MessageBox_Ex_Window(0, 2, monitorWindow.FindResource("コントローラが接続されていません").ToString());
                }
                else
                {
                    main.MessageBox_Ex_Window(0, 2, main.FindResource("コントローラが接続されていません").ToString());
                }
            }));
        }

        #endregion

        #region メソッド：送受信

        /// <summary>
        /// 1コマンドを送信して応答を受信する。
        /// p_byReceive is cleared first and receives the reply from offset 0. The reply is read
        /// until it ends with CR LF, p_nReciveNum bytes have come, or the buffer is full.
        /// Returns false when the device is not open (g_ErrorNo 10), when the frame could not be
        /// written, or when no reply came (time-out, g_ErrorNo 11).
        /// </summary>
        public bool SendDataSingleRecieve(byte[] p_bySend, int p_nReciveNum, byte[] p_byReceive)
        {
            return Exchange(p_bySend, p_nReciveNum, p_byReceive, true);
        }

        /// <summary>
        /// 連続受信の1パケット分（SendDataSingleRecieveAscii_Con、_Con_0MA）。
        /// The same command is sent again to fetch the next data packet. A data packet may hold
        /// UTF-16 or ISO-8859-1 text in which the bytes 0D 0A can occur, so CR LF is not taken
        /// as its end: it is read until p_nReciveNum bytes have come or the buffer is full, or
        /// until no more comes.
        /// </summary>
        public bool SendDataSingleRecieve_Con(byte[] p_bySend, int p_nReciveNum, byte[] p_byReceive)
        {
            return Exchange(p_bySend, p_nReciveNum, p_byReceive, false);
        }

        /// <summary>
        /// 1コマンドを送信し、複数行の応答を行ごとにリストへ追加する（0CA、0CB）。
        /// The reply is read until a transfer ends with CR LF or the buffer is full; its text is
        /// cut at the first NUL and split at CR LF, and empty lines are dropped.
        /// The lines are added to p_arrRecieveAscii, which the caller owns.
        /// </summary>
        public bool SendDataSingleMultiAscii(byte[] p_bySend, List<string> p_arrRecieveAscii)
        {
            byte[] receiveBuf = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];

            if (!Exchange(p_bySend, receiveBuf.Length, receiveBuf, true))
            {
                return false;
            }

            string strReceive = myEncoderAscii.GetString(receiveBuf);
            int nNull = strReceive.IndexOf('\0');
            if (nNull >= 0)
            {
                strReceive = strReceive.Substring(0, nNull);
            }
            Console.WriteLine(strReceive);

            foreach (string line in strReceive.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (line != "")
                {
                    p_arrRecieveAscii.Add(line);
                }
            }
            return true;
        }

        /// <summary>
        /// 記録ログ1件の受信（0BZ）。
        /// The command is sent once; the record then comes as one or more chunks, read until a
        /// chunk holds CR LF (the end of the record) or no more comes. Each chunk is decoded
        /// from a buffer one byte longer than a transfer, so every chunk string holds at least
        /// one NUL after its data (Send_0BA cuts each chunk at its first NUL).
        /// Returns false when the device is not open, the command could not be sent, or not
        /// even a first chunk came.
        /// </summary>
        public bool SendDataSingleRecieveAscii_Log(string p_strSendTxt, int p_nReciveNum, ref List<string> strReceiveAll)
        {
            strReceiveAll = new List<string>();
            Console.WriteLine("送：" + p_strSendTxt);

            byte[] sendBuf = myEncoderAscii.GetBytes(p_strSendTxt);
            int nTransfer = myWinUsbDevice.myDevInfo.receiveBufMaxSize;

            lock (m_lockTransfer)
            {
                if (!m_bDeviceOpened)
                {
                    Common.g_ErrorNo = 10;
                    return false;
                }
                if (!myWinUsbDevice.SendViaBulkTransfer(sendBuf, sendBuf.Length))
                {
                    Common.g_ErrorNo = 11;
                    return false;
                }

                while (true)
                {
                    byte[] chunk = new byte[nTransfer + 1];
                    int nRead = 0;
                    if (!myWinUsbDevice.ReadViaBulkTransfer(chunk, nTransfer, out nRead) || nRead <= 0)
                    {
                        break;
                    }

                    string strChunk = myEncoderAscii.GetString(chunk);
                    strReceiveAll.Add(strChunk);

                    if (strChunk.Substring(0, nRead).Contains("\r\n"))
                    {
                        break;
                    }
                }
            }

            if (strReceiveAll.Count == 0)
            {
                // 応答なし（タイムアウト）
                Common.g_ErrorNo = 11;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 送信1回と応答の受信。
        /// The write and the reads are held under one lock so that a monitor thread and the UI
        /// thread cannot interleave their frames. The first read waits for the reply; further
        /// reads are made only while the reply is still short of p_nReciveNum bytes (and, with
        /// bStopAtLineEnd, does not yet end with CR LF), and a further read that brings nothing
        /// ends the reply.
        /// </summary>
        private bool Exchange(byte[] p_bySend, int p_nReciveNum, byte[] p_byReceive, bool bStopAtLineEnd)
        {
            Array.Clear(p_byReceive, 0, p_byReceive.Length);

            lock (m_lockTransfer)
            {
                if (!m_bDeviceOpened)
                {
                    // USBデバイス未オープン
                    Common.g_ErrorNo = 10;
                    return false;
                }

                if (!myWinUsbDevice.SendViaBulkTransfer(p_bySend, p_bySend.Length))
                {
                    Common.g_ErrorNo = 11;
                    return false;
                }

                int nTotal = 0;
                while (nTotal < p_byReceive.Length)
                {
                    byte[] temp = new byte[p_byReceive.Length - nTotal];
                    int nRead = 0;
                    if (!myWinUsbDevice.ReadViaBulkTransfer(temp, temp.Length, out nRead) || nRead <= 0)
                    {
                        break;
                    }
                    Array.Copy(temp, 0, p_byReceive, nTotal, nRead);
                    nTotal += nRead;

                    if (nTotal >= p_nReciveNum)
                    {
                        break;
                    }
                    if (bStopAtLineEnd && nTotal >= 2 && p_byReceive[nTotal - 2] == 0x0D && p_byReceive[nTotal - 1] == 0x0A)
                    {
                        break;
                    }
                }

                if (nTotal == 0)
                {
                    // 通信タイムアウト
                    Common.g_ErrorNo = 11;
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
