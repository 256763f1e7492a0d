/*
 * Starts three background loops that run only while m_bMonitorFlg is true: one calls PROGRAM
 * repeatedly, one calls cmt_1ms about every millisecond, and one calls cmt_cb every 3 ms or more.
 * Closing the window clears the flag, waits for all three loops, closes SimOperation and marks
 * every serial, timer, counter, multi-bit, free, jikoku and bar entry in Common as not open.
 * Helper methods pack MonitorIO states into a ulong bit mask and split a ulong back into bools.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using CheckBox = System.Windows.Controls.CheckBox;
using MenuItem = System.Windows.Controls.MenuItem;
using TabControl = System.Windows.Controls.TabControl;
using TextBox = System.Windows.Controls.TextBox;
using Timer = System.Windows.Forms.Timer;

namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>

    //=======================================================
    //隠しウインドウ
    //=======================================================
    public partial class SimulationWindow : System.Windows.Window
    {
        public async void Monitor()
        {
            //ここから非同期で走る。
            task = System.Threading.Tasks.Task.Run(() => MonitorTaskAsync());
            // m_bMonitorFlg must already be true here, or each loop returns at once.
            task1 = System.Threading.Tasks.Task.Run(() => MonitorTaskAsync1());
            task25 = System.Threading.Tasks.Task.Run(() => MonitorTaskAsync25());
        }

        private bool MonitorTaskAsync()
        {
            // Counters and timers are reset before the first PROGRAM call.
            Func_Counter_RESET();
            Func_Timer_RESET();

            bool bRet = true;

            while (m_bMonitorFlg == true)
            {
                PROGRAM();
                // Without this sleep the loop would spin and keep a core fully busy.
                System.Threading.Thread.Sleep(1);       //特定のライブラリで使用される既存のスレッドが解放され、CPUの負担が軽減されたりする。実行される。
                                                        //Thread.Sleep時に他スレッドがCPUを使えない事はない。

            }

            return bRet;
        }
        private bool MonitorTaskAsync1()
        {

            bool bRet = true;
            stopwatch1.Start();
            while (m_bMonitorFlg == true)
            {
                // Spins without sleeping until at least 1 ms has passed, then restarts the
                // stopwatch before calling cmt_1ms, so each interval is measured from the start of
                // the call.
                if (stopwatch1.ElapsedMilliseconds < 1) { continue; }
                else
                {
                    stopwatch1.Restart();
                }
                cmt_1ms();                          //１ｍｓ処理
            }
            return bRet;
        }
        private bool MonitorTaskAsync25()
        {
            bool bRet = true;
            stopwatch25.Start();
            while (m_bMonitorFlg == true)
            {
                // cmt_cb runs once 3 ms or more have passed since the last restart.
                if (stopwatch25.ElapsedMilliseconds >= 3)
                {
                    stopwatch25.Restart();
                    cmt_cb();
                }
                // The sleep stops this loop from spinning between the elapsed-time checks.
                System.Threading.Thread.Sleep(1);   //長く実行される可能性があるし
            }
            return bRet;
        }

        protected async void SimWindow_Closing(object sender, CancelEventArgs e)
        {

            m_bMonitorFlg = false;
            // Waiting for all three loops means none of them is still running when SimOperation is
            // closed and the open flags are cleared.
            await task;
            await task1;
            await task25;

            SimOperation.Close();

            //接続ポートのリセット
            for (Int32 i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                Common.seriOpen[i] = false;
            }
            for (Int32 i = 0; i < CommonData.TIMER_NUM; i++)
            {
                Common.TimOpen[i] = false;
            }
            for (Int32 i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                Common.CountOpen[i] = false;
            }
            for (Int32 i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                Common.MultiOpen[i] = false;
            }
            for (Int32 i = 0; i < CommonData.FREE_NUM; i++)
            {
                Common.FreeOpen[i] = false;
            }
            for (Int32 i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                Common.JikokuOpen[i] = false;
            }
            Common.BarOpen = false;
            GC.Collect(); //最後はゴミ集め
        }

        //------------バイトに変換----------------------
        private ulong BoolToByte(MonitorIO[] IOlist, int nMin, int nMax)
        {
            ulong byteValue = 0;
            for (Int32 nPos = nMin; nPos < nMax; nPos++)
            {
                // Each state goes to bit nPos itself, not to nPos - nMin. For example, nMin 0,
                // nMax 3 and states true, false, true give 0b101 = 5. nPos must stay below 64.
                byteValue |= (Convert.ToUInt64(IOlist[nPos].IO_State)) << nPos;
            }
            return byteValue;
        }

        //------------バイトをビットに分ける----------------
        private List<bool> ByteToBool(ulong value, int nMin, int nMax)
        {
            // Index 0 of the list holds bit nMin. For example, value 5 with nMin 1 and nMax 3
            // gives [false, true].
            List<bool> BitList = new List<bool>();

            for (Int32 i = nMin; i < nMax; i++)
            {
                BitList.Add(IsOn(value, i));
            }

            return BitList;
        }

        //-----------ビットがたっているか----------------------
        private bool IsOn(ulong data, int digit)
        {
            bool bRet = false;

            // C# uses only the low 6 bits of the shift count for a ulong, so a digit of 64 tests
            // bit 0.
            if ((data & ((UInt64)1 << digit)) > 0)
            {
                bRet = true;
            }

            return bRet;
        }
    }
}
