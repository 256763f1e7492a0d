/*
 * Converts an ASCII hex digit code to its value: '7' (0x37) gives 7, 'C' (0x43) gives 12.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32; 

namespace WelvaVia
{
    public partial class SimulationWindow : Window
    {

        int CNV_HEX(int CNV)
        {
            // Lowercase letters come back unchanged, and codes below '0' come back negative.
            if (CNV <= 0x39)
                CNV -= 48;
            else if (CNV >= 0x41 && CNV <= 0x46)
                CNV -= 55;
            return CNV;
        }
    }
}
