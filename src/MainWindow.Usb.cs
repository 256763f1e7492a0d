using System;
using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow のUSB機器操作（SDデータ削除、コントローラのファームウェア更新）
    /// </summary>
    public partial class MainWindow : Window
    {
        #region SDデータ削除

        /// <summary>
        /// コントローラのSDカードに記録されたログを全て削除する（UserSD_Read の削除ボタン）。
        /// After the user confirms, the controller is opened, identified with 0RV and sent 0PE
        /// (clear all recorded logs); the device is released again whatever the outcome. The
        /// table of logs already read on the PC is left as it is.
        /// </summary>
        public void SDdata_Delete()
        {
            if (!MessageBox_Ex_Window(1, 1, this.FindResource("SDカードのデータを削除します。").ToString() + "\r\n" + this.FindResource("続行しますか？").ToString()))
            {
                return;
            }

            bool bOpened = false;
            try
            {
                if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                {
                    m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                    return;
                }
                bOpened = true;

                // コントローラ確認
                if (!Send0RV_Main(0))
                {
                    m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                    return;
                }

                // 記録ログの全クリア
                if (!Common.ctrlUsbDevice.Send_0PE())
                {
                    m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                    MessageBox_Ex_Window(0, 2, this.FindResource("通信に失敗しました。").ToString());
                    return;
                }

                m_CommonData.StatusBarMsg = "";
                MessageBox_Ex_Window(0, 0, this.FindResource("完了しました。").ToString());
            }
            catch (Exception ex)
            {
                MessageBox_Ex_Window(0, 2, ex.Message);
            }
            finally
            {
                if (bOpened)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                }
            }
        }

        #endregion

        #region ファームウェア更新

        /// <summary>
        /// コントローラのファームウェア更新（UpdateWindow、ワーカースレッドから呼ばれる）。
        /// Each data line of the version file goes to the controller as one 0FW frame
        /// ("0FW" + line + CR LF); Send_0FW checks the controller's echo of each one.
        /// Returns the number of lines written, or
        ///  -1: the controller could not be opened or did not take the first line (nothing written),
        ///  -2: a later line failed, or a line is too short to be a record (file broken),
        ///  -3: an unexpected error.
        /// </summary>
        public int FWUpdate(UpdateWindow.CTStatus ctStatus)
        {
            bool bOpened = false;
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    bOpened = Common.ctrlUsbDevice.Ready_USB(Handle);
                }));
                if (!bOpened)
                {
                    return -1;
                }

                int nCount = ctStatus.Data.Count;
                if (nCount == 0)
                {
                    return -2;
                }

                m_CommonData.Max = 100;
                for (int i = 0; i < nCount; i++)
                {
                    // A record is at least its type digit and 4-character address, which
                    // Send_0FW compares with the controller's echo.
                    if (ctStatus.Data[i].Length < 5)
                    {
                        return -2;
                    }

                    string strSend = "0FW" + ctStatus.Data[i] + "\r\n";
                    if (Common.ctrlUsbDevice.Send_0FW(strSend) == "")
                    {
                        return (i == 0) ? -1 : -2;
                    }
                    m_CommonData.Progress = (int)((double)(i + 1) / nCount * 100);
                }
                return nCount;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return -3;
            }
            finally
            {
                if (bOpened)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                }
            }
        }

        /// <summary>
        /// 更新後のコントローラ確認（UpdateWindow、ワーカースレッドから呼ばれる）。
        /// Opens the restarted controller and identifies it with Send0RV_Main(1), which also
        /// sets Common.UpContNo, UpfileVer and g_CTVer for the write that follows. Returns false
        /// when the controller does not answer, or when its number or version is not the one of
        /// the version file (UpdateWindow then shows the failure).
        /// </summary>
        public bool FWUpdate_CTCheck(UpdateWindow.CTStatus ctStatus, bool Err)
        {
            bool bRet = false;
            bool bOpened = false;
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    bOpened = Common.ctrlUsbDevice.Ready_USB(Handle);
                    if (bOpened)
                    {
                        bRet = Send0RV_Main(1);
                    }
                }));
                if (!bRet)
                {
                    return false;
                }

                int fileControlNo = -1;
                int contControlNo = 0;
                Int32.TryParse(ctStatus.CT_No, out fileControlNo);
                Int32.TryParse(Common.UpContNo, out contControlNo);
                bool bMatch = (fileControlNo == contControlNo)
                              && (Math.Round(Common.g_CTVer[0], 2) == Math.Round(ctStatus.CTVer, 2));
                bRet = bMatch;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                bRet = false;
            }
            finally
            {
                if (bOpened)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                }
            }
            return bRet;
        }

        #endregion
    }
}
