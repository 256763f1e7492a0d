/*
 * Reads fixed-width hexadecimal text fields from g_buf as integers and writes integers back into
 * TX_Data as uppercase hex character codes at a given index. A render handler also docks the
 * _SimOperation window beside this one. Readers and writers pair up by width (two, three or four
 * digits). Each writer takes one nibble per character, most significant first, so the high bits of
 * a value wider than its field are dropped.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// Runs after the first render, so Left, Top and Width already hold laid-out values; it
        /// places _SimOperation flush against this window's right edge, top-aligned.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            this._SimOperation.Left = this.Left + this.Width;
            this._SimOperation.Top = this.Top;
            this._SimOperation.Show();
            this.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// CNV indexes the most significant digit, and CNV+2 must lie inside g_buf; digits 1, A, F
        /// give 1*256 + 10*16 + 15 = 431.
        /// </summary>
        private int AtoH_3digits(int CNV)
        {
            int RET = 0;

            RET = CNV_HEX(g_buf[CNV]);
            int RET2 = RET * 16 * 16;

            RET = CNV_HEX(g_buf[CNV + 1]);
            int RET3 = RET2 + RET * 16;

            RET = CNV_HEX(g_buf[CNV + 2]);
            int RET4 = RET3 + RET;

            return RET4;
        }

        /// <summary>
        /// Maps a nibble to a character code: 0–9 plus 48 gives '0'–'9', and 10–15 plus 55 gives
        /// 'A'–'F' (10 → 65).
        /// </summary>
        private int CNV_ASCII(int CNV)
        {
            if (CNV <= 9)
            {
                CNV = CNV + 48;
            }
            else
            {
                CNV = CNV + 55;
            }

            return CNV;
        }

        /// <summary>
        /// Fills Num..Num+2; 431 (0x1AF) writes '1','A','F', while 0x1234 writes only '2','3','4'.
        /// </summary>
        private void HtoA_3digits(int CNV, int Num)
        {
            int RET;
            int RET2;
            int RET3;

            RET = CNV >> 8 & 0xF;
            TX_Data[Num] = (UInt64)CNV_ASCII(RET);

            RET2 = CNV >> 4 & 0xF;
            TX_Data[Num + 1] = (UInt64)CNV_ASCII(RET2);

            RET3 = CNV & 0xF;
            TX_Data[Num + 2] = (UInt64)CNV_ASCII(RET3);
        }

        /// <summary>
        /// Uses the same digit scheme as the three-digit reader, with weights 4096, 256, 16 and 1.
        /// </summary>
        private int AtoH_4digits(int CNV)
        {
            int RET = 0;

            RET = CNV_HEX(g_buf[CNV]);
            int RET2 = RET * 16 * 16 * 16;

            RET = CNV_HEX(g_buf[CNV + 1]);
            int RET3 = RET2 + RET * 16 * 16;

            RET = CNV_HEX(g_buf[CNV + 2]);
            int RET4 = RET3 + RET * 16;

            RET = CNV_HEX(g_buf[CNV + 3]);
            int RET5 = RET4 + RET;

            return RET5;
        }

        private void HtoA_4digits(int CNV, int Num)
        {
            int RET;
            int RET2;
            int RET3;
            int RET4;

            RET = CNV >> 12 & 0xF;
            TX_Data[Num] = (UInt64)CNV_ASCII(RET);

            RET2 = CNV >> 8 & 0xF;
            TX_Data[Num + 1] = (UInt64)CNV_ASCII(RET2);

            RET3 = CNV >> 4 & 0xF;
            TX_Data[Num + 2] = (UInt64)CNV_ASCII(RET3);

            RET4 = CNV & 0xF;
            TX_Data[Num + 3] = (UInt64)CNV_ASCII(RET4);
        }

        private int AtoH_2digits(int CNV)
        {
            int RET = 0;

            RET = CNV_HEX(g_buf[CNV]);
            int RET2 = RET * 16;

            RET = CNV_HEX(g_buf[CNV + 1]);
            int RET3 = RET2 + RET;

            return RET3;
        }

        private void HtoA_2digits(int CNV, int Num)
        {
            int RET;
            int RET2;

            RET = CNV >> 4 & 0xF;
            TX_Data[Num] = (UInt64)CNV_ASCII(RET);

            RET2 = CNV & 0xF;
            TX_Data[Num + 1] = (UInt64)CNV_ASCII(RET2);
        }
    }
}
