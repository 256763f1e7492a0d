using System;
using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック（シミュレーションの起動）
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The simulation window now open, or null. Only one may run at a time: the engine shares
        /// the static SimulationWindow.m_SimulationData and the monitor objects of m_CommonData.
        /// </summary>
        private SimulationWindow SimulationWin;

        /// <summary>
        /// シミュレーション開始（メニュー）
        /// The SimulationWindow constructor takes the program straight from this window's data:
        /// m_CommonData.programOutData / programFlgData (one UC_Debug row per enabled program,
        /// encoded into the engine tables by USB_TUUSHIN), the signal memos, and the
        /// Common.g_Func_* settings (timers, counters, multi, free, serial, barcode, clocks,
        /// INIT / hard timers / ON-OFF loops). It also clears every monitor state of m_CommonData
        /// and opens its own SimOperation window when its content is first rendered.
        /// </summary>
        private void MenuItem_Click_Simulation(object sender, RoutedEventArgs e)
        {
            if (SimulationWin != null)
            {
                SimulationWin.Activate();
                return;
            }

            try
            {
                SimulationWindow simulationWin = new SimulationWindow(this);
                SimulationWin = simulationWin;
                // Like the monitor, the main window is locked while the simulation runs, so the
                // program it was built from cannot change under it; the lock ends on close.
                simulationWin.Closed += (s, args) =>
                {
                    SimulationWin = null;
                    this.IsEnabled = true;
                    this.Activate();
                };
                this.IsEnabled = false;
                simulationWin.Show();
            }
            catch (Exception er)
            {
                SimulationWin = null;
                this.IsEnabled = true;
                Console.WriteLine(er.Message);
            }
        }
    }
}
