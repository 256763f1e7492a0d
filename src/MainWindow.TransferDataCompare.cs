/*
 * Decides whether two program entries hold the same settings by checking Enable and then each
 * selection and value field in turn through two comparison helpers. The first mismatch returns
 * false, so later fields are not examined.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.IO.Ports;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region SiOXプログラミング関連メソッド
        /// <summary>
        /// Static and uses no window state; it returns true only when every listed field pair
        /// compares equal, and fields not named here are ignored.
        /// </summary>
        private static bool TransferData_Compare(ProgramData transferData1, ProgramData transferData2)
        {
            // Enable is compared directly, without a helper, so two entries that differ only in
            // being enabled still count as different.
            if (transferData1.Enable != transferData2.Enable) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnItem1, transferData2.selItemOnItem1) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnConnect, transferData2.selItemOnConnect) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnItem2, transferData2.selItemOnItem2) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnSituation, transferData2.selItemOnSituation) == false) { return false; }
            // The count and the three time values go through the value helper rather than the
            // selection helper, interleaved with the selection checks in this order.
            if (DataCompare_ValueData_DirectOrHensu(transferData1.nCountNum, transferData2.nCountNum) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnTime, transferData2.selItemOnTime) == false) { return false; }
            if (DataCompare_ValueData_DirectOrHensu(transferData1.dTime1, transferData2.dTime1) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOffItem1, transferData2.selItemOffItem1) == false) { return false; }
            if (DataCompare_ValueData_DirectOrHensu(transferData1.dTime2, transferData2.dTime2) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOffConnect, transferData2.selItemOffConnect) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOffItem2, transferData2.selItemOffItem2) == false) { return false; }
            if (DataCompare_ValueData_DirectOrHensu(transferData1.dTime3, transferData2.dTime3) == false) { return false; }
            if (DataCompare_Program_One(transferData1.selItemOnOffPattern, transferData2.selItemOnOffPattern) == false) { return false; }
            // Reached only after all fourteen checks have passed.
            return true;
        }
        #endregion
    }
}
