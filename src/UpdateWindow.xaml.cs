/*
 * Lets the user pick an encrypted controller firmware file, or loads a bundled compatibility file
 * that matches the PC version, and then drives the controller update. DecodeFile turns the file
 * into a temporary plain-text file, ReadFileTwin parses and checksums it, and File_Open_Effect
 * checks the controller number and version before storing the result in m_CTStatus. The update
 * button reads m_CTStatus and runs these steps in order: open USB, compare the connected
 * controller with the file, ask for confirmation, stop RUN, read, flash the firmware, check it,
 * write back, restart RUN. Update_How_class is the DataContext, so the radio buttons and the
 * enable state bind to its properties.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using static WelvaVia.MainWindow;

#endregion

namespace WelvaVia
{
    /// <summary>
    ///     UpdateWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class UpdateWindow : Window
    {
        /// <summary>
        /// Binding source for the window. Consent_Ene is set true only after a usable file has been
        /// found (see Check_Vasion and RadioButton_Checked_1). Update_How == 1 makes
        /// File_Open_Effect show the chosen path in txtfile.
        /// </summary>
        public class Update_How_class : INotifyPropertyChanged
        {
            /// <summary>
            /// These backing fields are public, so assigning them directly skips the
            /// PropertyChanged notification that bindings rely on.
            /// </summary>
            public int _Update_How;
            public bool _Consent_Ene;

            public int Update_How
            {
                get => _Update_How;
                set
                {
                    _Update_How = value;
                    // The name passed here must match the property name exactly, or the bound
                    // controls will not refresh.
                    OnPropertyChanged("Update_How");
                }
            }

            public bool Consent_Ene
            {
                get => _Consent_Ene;
                set
                {
                    _Consent_Ene = value;
                    OnPropertyChanged("Consent_Ene");
                }
            }

            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// CallerMemberName fills in the name of the calling property when no argument is
            /// given.
            /// </summary>
            private void RaisePropertyChanged([CallerMemberName] String propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Returns early when nothing is subscribed, before any event args are allocated.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged == null)
                    return;
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            private void InvokePropertyChanged(PropertyChangedEventArgs e)
            {
                var handler = PropertyChanged;
                handler?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Holds what ReadFileTwin parsed from a decrypted file. CT_No starts as "-1" and keeps
        /// that value when the file has no ##CT_No tag. Data keeps each data line without its
        /// 4-hex-digit checksum prefix. Err is set when the checksum or a data line is bad.
        /// </summary>
        public class CTStatus
        {
            public String CT_No = "-1";
            public String CT_Name = "";
            public Double CTVer;

            public List<String> Data = new List<string>();
            public bool Err;
        }

        /// <summary>
        /// Replaced only when File_Open_Effect accepts a file. Button_Click_1 takes the controller
        /// number, version, name and the data passed to FWUpdate from it.
        /// </summary>
        private CTStatus m_CTStatus = new CTStatus();

        private Update_How_class Update_How_Class = new Update_How_class();

        public UpdateWindow()
        {
            InitializeComponent();
            DataContext = Update_How_Class;
            // Shows g_PCVer[1] with two decimals. Check_Vasion uses the same formatted value to
            // build the bundled file name.
            lbl_Version.Content = Common.g_PCVer[1].ToString("F2");
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Hands the link's URI to the shell, which opens it in the default handler.
            Process.Start(e.Uri.ToString());
        }

        /// <summary>
        /// Handles manual file selection. It decrypts the chosen file to a temp file, parses that
        /// on a worker thread, then validates it. The finally block always closes the reader and
        /// deletes the temp file, even on early returns. The calls after the try also run when an
        /// exception was caught, and in that case temp is the default CTStatus.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // ファイル読込み開始
#pragma warning disable 219
            var strReadFile = "";
#pragma warning restore 219
            StreamReader sr = null;
            var temp = new CTStatus();
            // GetTempFileName creates an empty file on disk. The finally block removes it on every
            // path.
            var TempFilePath = Path.GetTempFileName();
            try
            {
                // Returns false when the dialog was cancelled (empty name) or no reader could be
                // made. The finally block still runs before the method leaves.
                if (ReadProjectFile(out strReadFile, out sr))
                {
                    if (sr != null)
                    {
                        // Decrypts the selected file into the temp file. sr is then pointed at a
                        // reader over the decrypted temp file, and that reader is the one the
                        // finally block closes.
                        DecodeFile(strReadFile, TempFilePath, "<FILE_PASSWORD>");
                        var fs = new FileStreams();
                        sr = null;
                        fs.FileNameEdit = TempFilePath;
                        sr = fs.streamReaderMake();
                        // ReadFileTwin contains no await, so all of its parsing runs on the
                        // thread-pool thread that Task.Run uses.
                        temp = await Task.Run(() => ReadFileTwin(sr, strReadFile));
                        // Err means a bad checksum or a malformed data line. The message is shown
                        // and m_CTStatus is left unchanged.
                        if (temp.Err)
                        {
                            Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"ファイル破損").ToString());
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // The reader is closed first so its handle on the temp file is released before
                // File.Delete runs.
                if (sr != null)
                    sr.Close();
                File.Delete(TempFilePath);
                GC.Collect();
            }

            // Check_Vasion(false) parses the bundled compatibility file again only to refresh
            // Consent_Ene, without displaying or applying it.
            File_Open_Effect(temp, strReadFile);
            Check_Vasion(false);
        }

        /// <summary>
        /// Runs two gates. The controller number must appear in D_UPDATE_CONTROLLER, and the file
        /// version must not be newer than this program. Only when both pass does temp become
        /// m_CTStatus and the notice text appear.
        /// </summary>
        private void File_Open_Effect(CTStatus temp, string strReadFile)
        {
            var match = false;
            // Exact string comparison of the file's CT_No against each supported controller
            // number.
            for (var i = 0; i < Common.D_UPDATE_CONTROLLER.Length; i++)
                if (Common.D_UPDATE_CONTROLLER[i] == temp.CT_No)
                {
                    match = true;
                    break;
                }
            if (!match)
            {
                Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"選択されたファイルのコントローラは、このSiO-X Programmerに対応していません。").ToString() + "\r\n" + FindResource(@"下記HPを参照の上、対応のPCソフトまたはコントローラファイルをインストールしてください。").ToString() + "\r\n" + FindResource(@"https://www.sus.co.jp/").ToString());
                return;
            }

            var CtVersion = temp.CTVer;
            var ProgrammerVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
            double Ver = 0;
            if (Ex_France.TryParseFloat(ProgrammerVersion[2] + MainWindow.m_CommonData.D_DP + ProgrammerVersion[3], out double d3))
                Ver = d3;
            if (CtVersion > Ver)
            {
                Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"選択されたファイルのコントローラバージョンは、このSiO-X Programmerに対応していません。").ToString() + "\r\n" + FindResource(@"下記HPを参照の上、対応のSiO-X Programmerをインストールしてください。").ToString() + "\r\n" + FindResource(@"https://www.sus.co.jp/").ToString());
                return;
            }

            m_CTStatus = temp;
            // The path is shown only in mode 1. The bundled-file mode leaves txtfile as it is.
            if (Update_How_Class.Update_How == 1)
                txtfile.Text = strReadFile;
            // Replaces the text box content with the localized notices about risks during the
            // update.
            txt.Text = FindResource(@"・本アップデートで発生したいかなる現象に関しましても、弊社では責任を負いかねます。").ToString() + "\r\n" + FindResource(@"・アップデート時にコントローラに登録されていたプログラムが正常に作動しなくなる場合があります。").ToString() + "\r\n" + FindResource(@"事前にSiO - Programmerにてプログラムデータを保存してください。").ToString() + "\r\n" + FindResource(@"・アップデート中にＳｉＯコントローラとの接続が切れないようご注意ください。").ToString() + FindResource(@"コントローラが故障する可能性があります。").ToString();
        }

        /// <summary>
        /// FilesiofNameSelectOpen returns the chosen path, or "" on cancel. streamReaderMake is
        /// then called on the same FileStreams object, so it opens that selection.
        /// </summary>
        private bool ReadProjectFile(out string p_strReadFile, out StreamReader sr)
        {
            var fs = new FileStreams();
            sr = null;
            p_strReadFile = "";
            p_strReadFile = fs.FilesiofNameSelectOpen();

            if (p_strReadFile == "")
                return false;
            sr = fs.streamReaderMake();
            if (sr == null)
                return false;

            return true;
        }

        /// <summary>
        /// Expects lines (CR removed) in which "##CT", "##CT_No" and "##Ver" are each followed by
        /// their value on the next line. "##Data" begins lines made of 4 hex digits plus payload,
        /// and a line containing "##End" closes the block with ":" and the hex checksum. The method
        /// returns as soon as the ##Data block ends, so header tags placed after it are never read.
        /// </summary>
        private async Task<CTStatus> ReadFileTwin(StreamReader sr, string p_FileName)
        {
            // ファイルを開く
            var ReadString = sr.ReadToEnd().Trim().Replace("\r", "").Split('\n');
            var rdata = new CTStatus();
            long CheckSum = 0;
            try
            {
                // Tags are matched as whole lines, in order, so headers must come before ##Data to
                // be picked up.
                for (var i = 0; i < ReadString.Length; i++)
                    if (ReadString[i] == "##CT")
                    {
                        // The value is taken verbatim from the following line, with no trimming or
                        // parsing.
                        rdata.CT_Name = ReadString[i + 1];
                    }
                    else if (ReadString[i] == "##CT_No")
                    {
                        rdata.CT_No = ReadString[i + 1];
                    }
                    else if (ReadString[i] == "##Ver")
                    {
                        // Bounds are checked before reading the value. A value that does not parse
                        // leaves CTVer at 0.
                        if (ReadString.Length > i + 1)
                        {
                            if (Ex_France.TryParseFloat(ReadString[i + 1], out double d1))
                                rdata.CTVer = d1;
                        }
                    }
                    else if (ReadString[i] == "##Data")
                    {
                        for (var j = i + 1; j < ReadString.Length; j++)
                            try
                            {
                                if (!ReadString[j].Contains(@"##End"))
                                {
                                    // For example, the line "00A1ABCD" adds 0x00A1 = 161 to
                                    // CheckSum and stores "ABCD". A line shorter than 4 characters
                                    // or with non-hex digits throws, and the catch below turns
                                    // that into Err.
                                    CheckSum = CheckSum + Convert.ToInt64(ReadString[j].Substring(0, 4), 16);
                                    rdata.Data.Add(ReadString[j].Substring(4));
                                }
                                else
                                {
                                    // For example, "##End:1F40" splits so that temp[1] is "1F40" =
                                    // 8000, which must equal the running sum. An ##End line
                                    // without ':' is treated as an error.
                                    var temp = ReadString[j].Split(':');
                                    if (temp.Count() > 1)
                                    {
                                        var Mychksumtemp = Convert.ToInt64(temp[1], 16);
                                        if (Mychksumtemp == CheckSum)
                                            return rdata;
                                        rdata.Err = true;
                                        return rdata;
                                    }
                                    rdata.Err = true;
                                    return rdata;
                                }
                            }
                            catch (Exception)
                            {
                                rdata.Err = true;
                                return rdata;
                            }

                        // Reached when the lines run out before any ##End line. rdata comes back
                        // with Err still false.
                        return rdata;
                    }
            }
            catch (Exception ex)
            {
                // Errors outside the per-line try are shown in a message box, and null is returned
                // in place of a CTStatus.
                MessageBox.Show(ex.Message);
                rdata = null;
            }
            // Reached when the file has no ##Data tag. Only the header fields are filled and Err
            // stays false.
            return rdata;
        }

        /// <summary>
        /// Runs the whole update sequence. The checks happen before the inner delegate, and the
        /// delegate is awaited inside the try, so every return path still reaches the finally
        /// block. That block re-enables the window, closes the progress window and releases USB.
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // usbAble is cleared first, so the USB device is always readied again for this
            // attempt.
            usbAble = false;
            if (!usbAble)
            {
                // When readying fails and MonitorCancel is set, the flag is cleared and this
                // window closes.
                if (!Common.ctrlUsbDevice.Ready_USB(Common.main.Handle))
                {
                    usbAble = false;
                    if (Common.MonitorCancel)
                    {
                        Common.MonitorCancel = false;
                        Close();
                    }
                    return;
                }
                usbAble = true;
            }
            try
            {
                var bOK = true;
                // The checks below compare against Common.UpContNo, UpContName and UpfileVer. The
                // update stops here if this call fails.
                if (!Common.main.Send0RV_Main(1))
                    return;
                var fileControlNo = -1;
                var contControlNo = 0;
                // Int32.TryParse writes 0 on failure, so the initial -1 is overwritten. Two
                // unparsable numbers compare as 0 == 0.
                Int32.TryParse(Common.UpContNo, out fileControlNo);
                Int32.TryParse(m_CTStatus.CT_No, out contControlNo);

                if (fileControlNo != contControlNo)
                {
                    Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"接続されているコントローラがバージョンファイルと一致しません。").ToString() + "\r\n" + FindResource(@"【バージョンファイル】").ToString() + m_CTStatus.CT_Name + "\r\n" + FindResource(@"【接続コントローラ】").ToString() + Common.UpContName + "\r\n" + FindResource(@" 対応したバージョンファイルを選択してください。").ToString());
                    bOK = false;
                    return;
                }


                // Compares major and minor version parts as integers. For example, a connected
                // controller at "3.10" against a file at 3.05 has equal majors and 10 > 05, so it
                // is refused as newer. Equal versions pass. CTVer is formatted with the current
                // culture and split on D_DP[0].
                var VersonSplit = Common.UpfileVer.Split('.');
                var CTVersionSplit = m_CTStatus.CTVer.ToString("0.00").Split(MainWindow.m_CommonData.D_DP[0]);
                var VersonIntMy = new string[] { "00", "00" };
                var CTVersonIntMy = new string[] { "00", "00" };
                // Copies the first two parts of UpfileVer. A value with fewer than two parts
                // throws, and the outer catch shows that exception as a message.
                for (var i = 0; i < VersonIntMy.Length; i++)
                    VersonIntMy[i] = VersonSplit[i];
                for (var i = 0; i < CTVersionSplit.Length; i++)
                    CTVersonIntMy[i] = CTVersionSplit[i];

                var OthernessVersion = true;
                if (Int32.Parse(VersonIntMy[0]) > Int32.Parse(CTVersonIntMy[0]))
                    OthernessVersion = false;
                else if (Int32.Parse(VersonIntMy[0]) == Int32.Parse(CTVersonIntMy[0]))
                {
                    if (Int32.Parse(VersonIntMy[1]) > Int32.Parse(CTVersonIntMy[1]))
                        OthernessVersion = false;
                }
                if (!OthernessVersion)
                {
                    Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"接続されているコントローラのバージョンは、バージョンファイルよりも最新です。").ToString() + "\r\n" + FindResource(@"【バージョンファイル】").ToString() + m_CTStatus.CT_Name + @" Ver" + m_CTStatus.CTVer.ToString("F2") + "\r\n" + FindResource(@"【接続コントローラ】").ToString() + Common.UpContName + @" Ver" + Common.UpfileVer);
                    bOK = false;
                    return;
                }

                // The update continues only if the user confirms the warning dialog.
                if (!Common.main.MessageBox_Ex_Window(1, 1, FindResource(@"バージョンアップ中に通信を切断すると、コントローラが故障する可能性があります。").ToString() + "\r\n" + FindResource(@"電源ケーブルを抜いたり、電源を切らないでください。").ToString() + "\r\n\r\n" + FindResource(@"バージョンアップを実行しますか？").ToString()))
                    return;
                // The USB handle is released before the update phases. Clearing usbAble stops the
                // finally block from closing it a second time.
                if (usbAble)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    usbAble = false;
                }

                // UpCont stays true through stop, read and flash. It is cleared only after
                // WriteAll succeeds.
                Common.UpCont = true;
                await ((Func<Task>)(async delegate
                {
                    IsEnabled = false;
                    // The progress window is opened fire-and-forget and is not awaited. Later
                    // phases close it through Common.windowPrg.
                    Task.Run(() =>
                    {
                        Common.main.ProcessWindowShow(FindResource(@"RUN停止中...").ToString());
                    });

                    // A failed RUN stop clears bOK. That skips the read step and leads to the
                    // forced-update prompt.
                    if (!await Task.Run(() => Common.main.StopRUN()))
                        bOK = false;

                    // Resets the progress counters and shows the percentage display for the read
                    // phase.
                    m_CommonData.Progress = 0;
                    m_CommonData.UnitEnd = 0;
                    m_CommonData.UnitMax = 0;
                    m_CommonData.Per = Visibility.Visible;
                    m_CommonData.Max = 100;

                    if (bOK)
                    {
                        Task.Run(() =>
                        {
                            Common.main.ProcessWindowShow(FindResource(@"読込み中...").ToString());
                        });
                        if (!await Task.Run(() => Common.main.ReadtoNext()))
                            bOK = false;
                    }

                    // After a failed stop or read, the user can still force the firmware update.
                    // Declining ends the delegate, and the finally block cleans up.
                    if (!bOK)
                    {
                        if (!Common.main.MessageBox_Ex_Window(1, 1, FindResource(@"コントローラの通信に失敗しました。").ToString() + "\r\n\r\n" + FindResource(@"コントローラが正常に動作しない場合、バージョンアップを実行することにより復旧する場合があります。").ToString() + "\r\n" + FindResource(@"アップデートを強制的に実行しますか？").ToString()))
                            return;
                    }

                    Application.Current.Dispatcher.Invoke(delegate { IsEnabled = false; });

                    m_CommonData.Progress = 0;
                    m_CommonData.UnitEnd = 0;
                    m_CommonData.UnitMax = 0;
                    // The percentage display is hidden during the firmware transfer.
                    m_CommonData.Per = Visibility.Collapsed;

                    Task.Run(() =>
                    {
                        Common.main.ProcessWindowShow(FindResource(@"アップデート中...").ToString());
                    });

                    // A negative result is a failure. -1 reports a communication failure. -2 first
                    // tries StartRUN, then asks the user to cycle power. Any other negative value
                    // gets a generic failure message.
                    var updateResult = await Task.Run(() => Common.main.FWUpdate(m_CTStatus));
                    if (updateResult < 0)
                    {
                        if (updateResult == -1)
                        {
                            Common.main.MessageBox_Ex_Window(0, 2, FindResource(@"通信に失敗しました。").ToString());
                        }
                        else if (updateResult == -2)
                        {
                            // 通信エラー、ＳＩＯＦ壊れていとか
                            await Task.Run(() => Common.main.StartRUN());
                            Common.main.MessageBox_Ex_Window(0, 2, FindResource(@"アップデートに失敗しました。").ToString() + "\r\n" + FindResource(@".siofファイルが壊れているか、通信エラーが発生した可能性があります。").ToString() + "\r\n" + FindResource(@"電源を再投入してください。").ToString());
                        }
                        else
                        {
                            Common.main.MessageBox_Ex_Window(0, 2, FindResource(@"アップデートに失敗しました。").ToString());
                        }
                        // Every failure exit re-enables the window, closes the progress window and
                        // resets Stop on the UI thread.
                        Application.Current.Dispatcher.Invoke(delegate
                        {
                            IsEnabled = true;
                            if (Common.windowPrg != null)
                            {
                                Common.windowPrg.Close();
                                m_CommonData.Stop = false;
                            }
                        });
                        return;
                    }

                    // On success, the progress window is closed before the result dialog opens as
                    // a modal child of this window.
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        if (Common.windowPrg != null)
                        {
                            Common.windowPrg.Close();
                            m_CommonData.Stop = false;
                        }
                    });

                    //アップデート結果の取得中メッセージ
                    (new MessageBoxEX_Update { Owner = this }).ShowDialog();

                    var Err = true;

                    Task.Run(() => { Common.main.ProcessWindowShow(FindResource(@"通信中...").ToString()); });
                    // CT表示のチェック
                    if (!await Task.Run(() => Common.main.FWUpdate_CTCheck(m_CTStatus, Err)))
                    {
                        // The controller check after flashing failed. The window is restored and
                        // the sequence ends without writing back.
                        Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"通信に失敗しました。").ToString());
                        Application.Current.Dispatcher.Invoke(delegate
                        {
                            IsEnabled = true;
                            if (Common.windowPrg != null)
                            {
                                Common.windowPrg.Close();
                                m_CommonData.Stop = false;
                            }
                        });
                        return;
                    }
                    if (!Err)
                    {
                        Application.Current.Dispatcher.Invoke(delegate
                        {
                            IsEnabled = true;
                            if (Common.windowPrg != null)
                            {
                                Common.windowPrg.Close();
                                m_CommonData.Stop = false;
                            }
                        });
                        return;
                    }

                    // The progress window is closed before the second RUN stop starts a new one.
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        if (Common.windowPrg != null)
                        {
                            Common.windowPrg.Close();
                            m_CommonData.Stop = false;
                        }
                    });

                    //RUN
                    Task.Run(() => { Common.main.ProcessWindowShow(FindResource(@"RUN停止中...").ToString()); });

                    // RUN is stopped again before writing. If this fails, only the window is
                    // re-enabled here, and the finally block does the rest.
                    if (!await Task.Run(() => Common.main.StopRUN()))
                    {
                        Application.Current.Dispatcher.Invoke(delegate { IsEnabled = true; });
                        return;
                    }
                    // UpCont is set again for the write phase, then cleared after WriteAll
                    // succeeds.
                    Common.UpCont = true;

                    //書き込み


                    m_CommonData.Progress = 0;
                    m_CommonData.UnitEnd = 0;
                    m_CommonData.UnitMax = 0;
                    m_CommonData.Per = Visibility.Visible;
                    m_CommonData.Max = 100;

                    Task.Run(() => { Common.main.ProcessWindowShow(FindResource(@"書込み中...").ToString()); });

                    // Runs the write phase with the percentage display shown. A failure ends the
                    // sequence with a communication message.
                    if (!await Task.Run(() => Common.main.WriteAll()))
                    {
                        Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"通信に失敗しました。").ToString());
                        Application.Current.Dispatcher.Invoke(delegate { IsEnabled = true; });
                        return;
                    }
                    Common.UpCont = false;

                    //RUN
                    Task.Run(() => { Common.main.ProcessWindowShow(FindResource(@"RUN START...").ToString()); });
                    // A failed restart leaves the window open and enabled. Only a successful
                    // restart shows the completion message and closes the window.
                    if (!await Task.Run(() => Common.main.StartRUN()))
                    {
                        Application.Current.Dispatcher.Invoke(delegate { IsEnabled = true; });
                        return;
                    }

                    Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"コントローラのバージョンアップが完了しました。").ToString());
                    Close();
                }))();
            }
            catch (Exception ex)
            {
                // Exceptions from the checks or from the awaited delegate end up here and are
                // shown in a dialog.
                Common.main.MessageBox_Ex_Window(0, 2, ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns before the delegate. It closes
                // the USB handle if this window still holds it.
                Application.Current.Dispatcher.Invoke(delegate
                {
                    IsEnabled = true;
                    if (Common.windowPrg != null)
                    {
                        Common.windowPrg.Close();
                        m_CommonData.Stop = false;
                    }
                    if (usbAble)
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }
                });
                IsEnabled = true;
            }
        }

        /// <summary>
        /// The Rfc2898DeriveBytes(string, int) constructor creates a random salt of SALT_SIZE
        /// bytes. DecodeFile uses the result only as a buffer of the right length and overwrites it
        /// with bytes from the file.
        /// </summary>
        private static byte[] GetSalt()
        {
            var derivedBytes = new Rfc2898DeriveBytes(DateTime.Now.Ticks.ToString(), SALT_SIZE);

            return derivedBytes.Salt;
        }

        private byte[] GetKeyFromPassword(string password, byte[] salt)
        {
            // PBKDF2 with 1000 iterations. KEY_SIZE / 8 = 32 bytes, which is the AES-256 key
            // length.
            var derivedBytes = new Rfc2898DeriveBytes(password, salt) { IterationCount = 1000 };
            return derivedBytes.GetBytes(KEY_SIZE / 8);
        }

        #region * Fields

        //新しい Key の長さ (ビット単位で測定)
        private const int KEY_SIZE = 256;

        //新しい Block のサイズ (ビット単位で測定)
        //128, 192 または 256 が設定可能(AES の場合)
        private const int BLOCK_SIZE = 128;

        //バッファサイズ
        private const int BUFFER_SIZE = 4096;

        //Salt のバイト数
        private const int SALT_SIZE = 25;
        /// <summary>
        /// Static, so all UpdateWindow instances share it. It is true while Button_Click_1 holds
        /// the USB device open.
        /// </summary>
        private static bool usbAble;

        #endregion

        #region * Methods

        /// <summary>
        ///     Decodes data inside the source file using Rijndael (AES).
        /// </summary>
        /// <param name="srcFilePath">Source file</param>
        /// <param name="destFilePath">Output file</param>
        /// <param name="password">password</param>
        /// <remarks>
        ///     Rfc2898DeriveBytes クラス: パスワードとカジュアル値からキーを生成
        ///     AesManaged クラス : AES-256(Rijndael)アルゴリズムによる暗号化・復号化
        /// </remarks>
        public void DecodeFile(string srcFilePath, string destFilePath, string password)
        {
            // Reads a file laid out as a 25-byte salt, then a 16-byte IV, then AES-256-CBC
            // ciphertext (ISO10126 padding) of Deflate-compressed data. The plain result is
            // written to destFilePath in chunks of BUFFER_SIZE.
            using (var rijndael = new AesManaged())
            {
                rijndael.KeySize = KEY_SIZE;
                rijndael.BlockSize = BLOCK_SIZE;
                rijndael.Mode = CipherMode.CBC;
                rijndael.Padding = PaddingMode.ISO10126;

                using (var srcFs = new FileStream(srcFilePath, FileMode.Open, FileAccess.Read))
                {
                    var salt = GetSalt();
                    // Fills the salt buffer from the first SALT_SIZE bytes of the file. The key is
                    // derived from that salt and the password.
                    srcFs.Read(salt, 0, SALT_SIZE);
                    var key = GetKeyFromPassword(password, salt);
                    rijndael.Key = key;

                    var iv = new byte[16];
                    // Sixteen bytes match the 128-bit block size. These are the next bytes after
                    // the salt.
                    srcFs.Read(iv, 0, iv.Length);
                    rijndael.IV = iv;
                    var decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                    // The CryptoStream starts reading from srcFs at the current position, just
                    // past the 41 header bytes. Decryption feeds decompression, which feeds the
                    // output file.
                    using (var csRijndael = new CryptoStream(srcFs, decryptor, CryptoStreamMode.Read))
                    using (var deflateStream = new DeflateStream(csRijndael, CompressionMode.Decompress))
                    using (var destFs = new FileStream(destFilePath, FileMode.Create, FileAccess.Write))
                    {
                        var buffer = new byte[BUFFER_SIZE];

                        while (true)
                        {
                            // A zero-byte read marks the end of the decompressed data.
                            var realBytes = deflateStream.Read(buffer, 0, buffer.Length);
                            if (realBytes == 0)
                                break;

                            destFs.Write(buffer, 0, realBytes);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Selecting this option loads the bundled compatibility file. Passing true means it is
        /// also validated and applied.
        /// </summary>
        private async void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            Check_Vasion(true);
        }

        /// <summary>
        /// Builds the bundled file path from g_PCVer[1]; for example, 3.1 gives
        /// "CompatibilityFile\X3ver3.10.00.siof" (F2 formatting follows the current culture). It
        /// then decrypts and parses the file like Button_Click. Consent_Ene is false when the file
        /// is missing or damaged and true after the try completes otherwise. disp decides whether
        /// File_Open_Effect also runs and replaces m_CTStatus.
        /// </summary>
        private async void Check_Vasion(bool disp)
        {
            var strReadFile = "";
            StreamReader sr = null;
            var temp = new CTStatus();
            var fs = new FileStreams();
            var TempFilePath = Path.GetTempFileName();
            try
            {
                // Takes the executable's folder from the first command-line argument, resolved to
                // a full path.
                var executableDirectory = Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
                strReadFile = executableDirectory + @"\CompatibilityFile\X3ver" + Common.g_PCVer[1].ToString("F2") + ".00.siof";

                fs.FileNameEdit = strReadFile;
                sr = fs.streamReaderMake();
                // A null reader means the bundled file could not be opened, so consent is
                // withdrawn.
                if (sr != null)
                {
                    DecodeFile(strReadFile, TempFilePath, "<FILE_PASSWORD>");
                    var fs1 = new FileStreams();
                    sr = null;
                    fs1.FileNameEdit = TempFilePath;
                    sr = fs1.streamReaderMake();
                    temp = await Task.Run(() => ReadFileTwin(sr, strReadFile));
                    if (temp.Err)
                    {
                        Common.main.MessageBox_Ex_Window(0, 0, FindResource(@"ファイル破損").ToString());
                        Update_How_Class.Consent_Ene = false;
                        return;
                    }
                }
                else
                {
                    Update_How_Class.Consent_Ene = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Execution continues past the finally block, so the steps below also run after a
                // caught exception.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
                File.Delete(TempFilePath);
                GC.Collect();
            }
            if (disp)
            {
                File_Open_Effect(temp, strReadFile);
            }
            Update_How_Class.Consent_Ene = true;
        }

        /// <summary>
        /// In the file-selection mode, consent is given only when txtfile already shows a path from
        /// an earlier accepted selection.
        /// </summary>
        private void RadioButton_Checked_1(object sender, RoutedEventArgs e)
        {
            if (txtfile.Text == "")
            {
                Update_How_Class.Consent_Ene = false;
                return;
            }
            Update_How_Class.Consent_Ene = true;
        }
    }
}
