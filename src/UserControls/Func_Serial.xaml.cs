/*
 * A WPF user control that edits and tests one serial-function channel, chosen by the 1-based item
 * number in Common.g_Func_SelectItem[1]. Every handler subtracts one from that number to index the
 * shared arrays Common.g_Func_Serial, the error tables and MainWindow.m_CommonData.signalSERIAL.
 * The constructor binds labels and writes the channel's tree caption, and the name handlers rename
 * the channel. The test button validates the channel's settings before Test_Pro opens the USB
 * device, polls the controller until a serial reply arrives and shows the sent and received data.
 * DelaySample runs a repeating loop on a worker thread that feeds a Window_Test list, sending
 * device and UI calls back through the dispatcher, and the reset handler restores defaults and
 * refreshes the host's panels. The mainFunc property must be set before the name, test or reset
 * handlers run, because they reach the main window through it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static WelvaVia.Common;


namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Serial.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Serial : UserControl
    {
        /// <summary>
        /// Backing store for mainFunc; it stays null until a host assigns it.
        /// </summary>
        private Main_Function _mainFunc;
        /// <summary>
        /// Test window created by Test_Pro_Con and passed to DelaySample, which reads its Stop, End
        /// and sleep_index settings and fills its lst list.
        /// </summary>
        public Window_Test window;

        /// <summary>
        /// Running entry number for DelaySample's log lines. Being static, it is shared by every
        /// instance and is not reset anywhere in this class, so numbering continues from one run to
        /// the next.
        /// </summary>
        public static int n;

        public Main_Function mainFunc
        {
            get { return this._mainFunc; }
            set { this._mainFunc = value; }
        }

        public Func_Serial()
        {
            InitializeComponent();


            lbl_Name.DataContext = MainWindow.m_CommonData;

            // The tree caption is the serial abbreviation plus the 1-based item number, with the
            // memo appended in parentheses only when one is set; item 3 with memo "Scale" gives
            // the abbreviation followed by "3 (Scale)".
            if(MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo == "")
            {
                Common.tree_Select_Info.Func_tree = Common.Serial_Abb + Common.g_Func_SelectItem[1];
            }
            else
            {
                Common.tree_Select_Info.Func_tree = Common.Serial_Abb + Common.g_Func_SelectItem[1] + " (" + MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo + ")"; ;
            }
            

            lblTime.DataContext = MainWindow.m_CommonData.SeriTest;
            // Mode index 1 hides the test panel; lbl_TestStart_Click likewise acts only when the
            // mode index is 0.
            if (Common.g_Func_Serial_Set.Mode_index == 1)
            {
                pnl_test.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Hovering swaps the name-edit icon between its highlighted and normal bitmaps through
        /// Common.chenge.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_serial_img1_Image(Common.bmpImage_Name_ON);
        }
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_serial_img1_Image(Common.bmpImage_Name_Nomal);
        }

        /// <summary>
        /// Opens the rename dialog modally, so the lines after ShowDialog run only once it closes,
        /// and then stores the returned text as the channel memo and the label text.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Func_Name_Win wnd = new Func_Name_Win(MainWindow.m_CommonData.Func_serial_lbl_name_Text);
            wnd.Owner = mainFunc.mainwindow;
            wnd.ShowDialog();

            MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo = wnd.str_Text;
            MainWindow.m_CommonData.Set_Func_serial_lbl_name_Text(wnd.str_Text);

            // The parentheses are added only after the plain text has been stored, so the memo and
            // label keep the bare name while the tree node gets "(name)". An empty name leaves the
            // node as the abbreviation, the number and a trailing space.
            if (wnd.str_Text!="")
            {
                wnd.str_Text = "(" + wnd.str_Text + ")";
            }

            // This child list is indexed with the 1-based item number itself, unlike the arrays
            // above, which take the number minus one.
            Common.cTreeViewDatas[5].Func_tree_childoren[Common.g_Func_SelectItem[1]].Set_Func_tree(Common.Serial_Abb + Common.g_Func_SelectItem[1] + " " + wnd.str_Text);
        }


        private void lbl_TestStart_Click(object sender, RoutedEventArgs e)
        {
            // Turns off the error display of error slots 0 to 7 before the checks below run again.
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[0].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[1].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[3].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[4].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[5].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[6].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[7].Set_Err_Message_Ene(false);

            // Any failing check clears this flag, but every check still runs, so all faulty fields
            // are flagged in one pass instead of stopping at the first.
            bool flg_Err = true;

            // Validation and the test run happen only in mode 0; in any other mode the click does
            // nothing.
            if (Common.g_Func_Serial_Set.Mode_index == 0)
            {
                // A tag kind of 0 means no send signal is chosen (error 315, slot 1).
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal_Tag_kind == 0)            //無効
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 315;
                    _Err.Err_Messege = FindResource("信号未設定").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[1].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[1].Set_Err_Message_Ene(true);
                    flg_Err = false;

                }
                // A command longer than 50 (error 317) and an empty command (error 316) both
                // report in slot 2; one string cannot meet both conditions.
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Data.Length > 50)            //無効
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 317;
                    _Err.Err_Messege = FindResource("コマンド数超").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Data.Length == 0)              //無効
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 316;
                    _Err.Err_Messege = FindResource("コマンド未設定").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }           
                // Clip start and clip end must each lie in 1 to 100 inclusive, so 0 or 101 fails
                // with error 318 in slot 4 or slot 5.
                if ((Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Start < 1) || (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Start > 100))
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 318;
                    _Err.Err_Messege = FindResource("値が設定範囲外").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[4].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[4].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }
                if ((Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_End < 1) || (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_End > 100))
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 318;
                    _Err.Err_Messege = FindResource("値が設定範囲外").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[5].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[5].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }
                // The record count must lie between D_MIN_SERI_REC_NUM and D_MAX_SERI_REC_NUM
                // inclusive; otherwise error 318 goes to slot 6.
                if ((Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecNum < Common.D_MIN_SERI_REC_NUM) || (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecNum > Common.D_MAX_SERI_REC_NUM))
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 318;
                    _Err.Err_Messege = FindResource("値が設定範囲外").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[6].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[6].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }          
                // A start method of 2 needs start text in CountText (slot 9), and the matching end
                // check needs EndChar (slot 11); each message is built from several resource
                // strings.
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Cut_Start_How == 2 && Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountText.Length == 0)              //無効
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 316;
                    _Err.Err_Messege = FindResource("開始位置").ToString() + FindResource("文字").ToString() + FindResource("未設定").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[9].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[9].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Cut_End_How == 2 && Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EndChar.Length == 0)            //無効
                {
                    G_Err_Func_Err_Class _Err = new G_Err_Func_Err_Class();
                    _Err.Err_No = 316;
                    _Err.Err_Messege = FindResource("終端文字").ToString() + FindResource("未設定").ToString();
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[11].err.Add(_Err);
                    Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[11].Set_Err_Message_Ene(true);
                    flg_Err = false;
                }
                
                // Any failed check shows one summary message and stops before the device is
                // touched.
                if ((flg_Err == false))
                {
                    Common.main.MessageBox_Ex_Window(0, 2, FindResource("エラー表示された箇所を修正してください。").ToString());
                    return;
                }
                // The user must confirm registering the settings and sending a test; declining
                // returns without calling Test_Pro.
                if (Common.main.MessageBox_Ex_Window(1, 1, FindResource("設定をコントローラに登録し、テスト送信を行います。").ToString() + "\r\n" + FindResource("続行しますか？").ToString()) == false)
                {
                    return;
                }
                Test_Pro();
            }
        }

        /// <summary>
        /// Runs one test exchange. It opens the USB device, calls Read_0DA for the channel and then
        /// Read_0PF, waits for a serial reply, reads back the send data with Read_0DH and fills the
        /// three result labels; any failed device call returns false at once.
        /// </summary>
        private bool Test_Pro()
        {
            bool bRet = true;
            // Tracks whether Ready_USB succeeded, so the finally block closes the device only when
            // it was actually opened.
            bool bOpened = false;
            string _strSend = "";
            string _strMonitor = "";
            // Cleared first so that a failed run leaves no stale time on the bound label.
            MainWindow.m_CommonData.SeriTest.Time = "";

            try
            {
                bOpened = false;
                if (Common.ctrlUsbDevice.Ready_USB(mainFunc.mainwindow.Handle) == false)
                {
                    bOpened = false;
                    bRet = false;
                    return bRet;
                }
                bOpened = true;


                if (Common.ctrlUsbDevice.Read_0DA(Common.g_Func_SelectItem[1] - 1) == false)
                {
                    bRet = false;
                    return bRet;
                }

                if (Common.ctrlUsbDevice.Read_0PF() == false)
                {
                    bRet = false;
                    return bRet;
                }



                // The start time is stamped only after both device calls have succeeded.
                MainWindow.m_CommonData.SeriTest.Time = DateTime.Now.ToString();


                Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                // Polls Read_0MF with no pause until SerialConnect becomes "1" or the timeout
                // passes. Elapsed milliseconds are divided by 1000 in integer arithmetic, so with
                // TimeOut_sec 3 the loop continues while elapsed time is under 3000 ms. A
                // TimeOut_sec of 0 skips polling entirely.
                while (((sw.ElapsedMilliseconds / 1000) < Common.g_Func_Serial_Set.TimeOut_sec) == true)
                {
                    if (Common.ctrlUsbDevice.Read_0MF()== false)
                    {
                        bRet = false;
                        return bRet;
                    }
                    if (MainWindow.m_CommonData.monitorData.SerialConnect == "1")
                    {
                        break;
                    }
                }

                // Checked again after the loop because leaving by timeout and leaving by break
                // both arrive here.
                if (MainWindow.m_CommonData.monitorData.SerialConnect != "1")
                {
                    MainWindow.m_CommonData.main.MessageBox_Ex_Window(0, 1, MainWindow.m_CommonData.main.MessageMake("TimeoutErr").ToString());
                    return false;
                }

                // The received text is copied now, because the finally block empties the shared
                // field after the run.
                _strMonitor = MainWindow.m_CommonData.monitorData.SerialReciveData;

                bool _flgError = false;
                if (Common.ctrlUsbDevice.Read_0DH(Common.g_Func_SelectItem[1] - 1, out _strSend, out _flgError) == false)
                {
                    bRet = false;
                    return bRet;
                }


                // When there is no received text, or Read_0DH reports an error, the received label
                // shows the raw text without carriage returns and both send labels show "-"; both
                // of these paths return true.
                if (_strMonitor == "")
                {
                    Common.chenge.Set_Func_serial_lbl15_Text(_strMonitor.Replace("\r", ""));
                    Common.chenge.Set_Func_serial_lbl17_Text("-");
                    Common.chenge.Set_Func_serial_lbl18_Text("-");
                    return bRet;

                }
                if (_flgError == true)
                {
                    Common.chenge.Set_Func_serial_lbl15_Text(_strMonitor.Replace("\r", ""));
                    Common.chenge.Set_Func_serial_lbl17_Text("-");
                    Common.chenge.Set_Func_serial_lbl18_Text("-");
                    return bRet;
                }

                // Both strings go through AsciiToStrConv before display, and the converted send
                // string is what the RecBaseData branches below parse.
                _strSend = Common.AsciiToStrConv(_strSend);
                _strMonitor = Common.AsciiToStrConv(_strMonitor);

                Common.chenge.Set_Func_serial_lbl15_Text(_strMonitor);
                Common.chenge.Set_Func_serial_lbl17_Text(_strSend);

                // RecBaseData decides how the third label shows the send value: 0 and 3 show it as
                // text, 2 parses sign-and-magnitude hex, and 1 parses two's-complement hex. Any
                // other value leaves that label unchanged.
                if ((Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecBaseData == 0) ||
                    (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecBaseData == 3))
                {
                    Common.chenge.Set_Func_serial_lbl18_Text(_strSend);
                }
                else if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecBaseData == 2)
                {
                    //符号つき16進
                    bool bflg = false;
                    // Every "-" is removed and remembered as a negative sign. The digits are then
                    // read as an unsigned magnitude and negated, so "-1F" reads as 31 and is shown
                    // as -31.
                    if (_strSend.Contains("-"))
                    {
                        bflg = true;
                        _strSend = _strSend.Replace("-", "");
                    }
                    UInt64 _u;
                    // Lengths 2, 4, 8 and 16 use the matching unsigned width; any other length
                    // falls back to 64-bit parsing.
                    switch (_strSend.Length)
                    {
                        case 2:
                            _u = Convert.ToByte(_strSend, 16);
                            break;
                        case 4:
                            _u = Convert.ToUInt16(_strSend, 16);
                            break;
                        case 8:
                            _u = Convert.ToUInt32(_strSend, 16);
                            break;
                        case 16:
                            _u = Convert.ToUInt64(_strSend, 16);
                            break;
                        default:
                            _u = Convert.ToUInt64(_strSend, 16);
                            break;
                    }
                    Int64 _l = (Int64)_u;

                    if (bflg == true)
                    {
                        _l = _l * -1;
                    }

                    Common.chenge.Set_Func_serial_lbl18_Text(_l.ToString());
                }
                else if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecBaseData == 1)
                {
                    // Two's complement: the string length sets the bit width, so "FF" reads as
                    // SByte -1 and "FF80" as Int16 -128.
                    switch (_strSend.Length)
                    {
                        case 2:
                            Common.chenge.Set_Func_serial_lbl18_Text(Convert.ToSByte(_strSend, 16).ToString());
                            break;
                        case 4:
                            Common.chenge.Set_Func_serial_lbl18_Text(Convert.ToInt16(_strSend, 16).ToString());
                            break;
                        case 8:
                            Common.chenge.Set_Func_serial_lbl18_Text(Convert.ToInt32(_strSend, 16).ToString());
                            break;
                        case 16:
                            Common.chenge.Set_Func_serial_lbl18_Text(Convert.ToInt64(_strSend, 16).ToString());
                            break;
                        default:
                            // For other lengths the width is four bits per digit, and the top bit
                            // is the sign. When that bit is set, the value is subtracted from
                            // 2^width (all ones in the width, plus one) and negated: "FFF" is 12
                            // bits, 0x1000 - 0xFFF = 1, shown as -1; "800" gives 4096 - 2048,
                            // shown as -2048. Without the sign bit the value is shown unsigned.
                            int _length = ((_strSend.Length) * 4);
                            if ((Convert.ToUInt64(_strSend, 16) & (1UL << (_length - 1))) != 0)
                            {
                                ulong _ctrl = Convert.ToUInt64(_strSend, 16);
                                ulong _ctrl2 = 0;
                                for (int i = 0; i < (_strSend.Length * 4); i++)
                                {
                                    _ctrl2 |= (((ulong)1) << i);
                                }
                                _ctrl2 = _ctrl2 + 1;

                                Int64 _ctrl3 = (Int64)(_ctrl2 - _ctrl);
                                Common.chenge.Set_Func_serial_lbl18_Text((_ctrl3 * -1).ToString());
                            }
                            else
                            {
                                Common.chenge.Set_Func_serial_lbl18_Text(Convert.ToUInt64(_strSend, 16).ToString());
                            }
                            break;
                    }
                }
            }

            catch (Exception _eEx)
            {
                // Exceptions, including format errors from the hex parsing, are shown in a message
                // box and not rethrown; bRet keeps whatever value it held at that point.
                MessageBox.Show(_eEx.Message);
            }
            finally
            {
                // Runs on every exit path, including the early returns. Resetting the connect flag
                // and the received text means the next poll cannot see this run's "1".
                if (bOpened == true)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    bOpened = false;
                }
                MainWindow.m_CommonData.monitorData.SerialConnect = "";
                MainWindow.m_CommonData.monitorData.SerialReciveData = "";
            }
           
            return bRet;
        }
        
        /// <summary>
        /// Opens a Window_Test bound to this control's DataContext and starts DelaySample on a
        /// Task, returning true at once without waiting for the loop. The device is opened and
        /// closed inside DelaySample, not here.
        /// </summary>
        private bool Test_Pro_Con()
        {
            bool bRet = true;
            bool bOpened = false;
            MainWindow.m_CommonData.SeriTest.Time = "";

            try
            {
                bOpened = false;


                window = new Window_Test(this);

                // Invoke blocks until the window has been shown, so the window is visible before
                // the task starts.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    window.DataContext = this.DataContext;
                    window.Show();
                }));

                Task task = new Task(() =>
                {
                    DelaySample(window);
                });
                task.Start();


            }

            catch (Exception _eEx)
            {
                MessageBox.Show(_eEx.Message);
            }
            finally
            {
                if (bOpened == true)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    bOpened = false;
                }
            }

            return bRet;
        }


        /// <summary>
        /// Test_Pro_Conを別に分けたのは、UIスレッドを別スレッドで実行する為
        /// </summary>
        public void DelaySample(Window_Test window)
        {



            // Runs on a worker thread. Ready_USB, list updates and CloseDeviceHandle all go
            // through the synchronous Dispatcher.Invoke, so each of these steps finishes on the UI
            // thread before the loop continues.
            bool usbAble = false;
            bool bRet = true;
            string _strMonitor = "";
            string _str = "";

            // The lambda captures usbAble and bRet; because Invoke is synchronous, their new
            // values are visible as soon as it returns.
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                if (Common.ctrlUsbDevice.Ready_USB(mainFunc.mainwindow.Handle) == false)
                {
                    usbAble = false;
                    bRet = false;
                    return;
                }
                usbAble = true;
            }));

            // When the device is not ready, the method returns before the try block, so the
            // finally block never calls CloseDeviceHandle.
            if (usbAble == false)
            {
                return;
            }


            try
            {
                while (true)
                {
                    // The stopwatch spans only the bRet check, so the logged time covers that
                    // check alone.
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();

                    if (bRet == false)
                    {
                        bRet = false;
                        return;
                    }
                    stopwatch.Stop();
                    Console.WriteLine("1回の通信時間 :" + stopwatch.ElapsedMilliseconds.ToString() + "ミリ秒");

                    // Copied into _str, which the UI-thread lambda reads; _strMonitor stays "" in
                    // this method, so each entry shows only its number.
                    _str = _strMonitor;

                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        Label _label = new Label();
                        // n is read inside the lambda, and Invoke returns before n++ runs, so each
                        // entry shows the count before it is incremented. Entries are inserted at
                        // index 0, which keeps the newest on top.
                        _label.Content = "No." + n.ToString() + " : " + _str;
                        window.lst.Items.Insert(0, _label);

                    }));

                    n++;

                    // Stop, End and a count of exactly 10000 all end the loop, and each of them
                    // passes through the finally block.
                    if (window.Stop)
                    {
                        break;
                    }
                    if (window.End)
                    {
                        return;
                    }
                    if (n == 10000)
                    {
                        return;
                    }
                    // The pause is sleep_index tenths of a second: 5 gives 500 ms, and 0 gives no
                    // pause.
                    Thread.Sleep(window.sleep_index * 100);
                }
            }
  
            finally
            {
                // Closes the device on the UI thread, the same thread on which Ready_USB opened
                // it.
                if (usbAble == true)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                    usbAble = false;
                }
            }
        }



        /// <summary>
        /// Asks for confirmation, then clears the test time and the result labels and writes
        /// default settings into the selected channel before calling Serial_Reset.
        /// </summary>
        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1, FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false)
            {
                return;
            }

            MainWindow.m_CommonData.SeriTest.Time = "";
            Common.chenge.Set_Func_serial_lbl15_Text("");
            Common.chenge.Set_Func_serial_lbl17_Text("");
            Common.chenge.Set_Func_serial_lbl18_Text("");

            // These defaults are written into the current array entry; Serial_Reset then receives
            // that array, and its return value replaces Common.g_Func_Serial.
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EndChar = "";
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data = new G_Func_Serial_ClearData();
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Cut_Start_How = 1;
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Cut_End_How = 1;
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountText = "";
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountIndex = 1;
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Start = 1;
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_End = 1;
            Common.g_Func_Serial = Common.main.Serial_Reset(Common.g_Func_SelectItem[1] - 1, Common.g_Func_Serial);
            // Clears the channel's error state through the main window.
            Common.main.Serial_Err_Clear(Common.g_Func_SelectItem[1] - 1);
            // The display and tree are refreshed only when the host panel holds a child control.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
            }
            MainWindow.undo_redo_setting();

        }

    }
}
