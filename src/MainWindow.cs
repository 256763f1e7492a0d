/*
 * Decides whether two barcode definitions are equivalent by comparing Regex_Check and
 * Barcode_Data4_index, then a further set of fields chosen by the match mode in Regex_Check. The
 * static method reads only its two arguments and shares no state with the window.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Globalization; //For CultureInfo
using System.CodeDom;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region バーコード関係の機能

        // ＢＣ比較関数
        public static bool Barcode_Data_Hikaku(Common.G_Func_Barcode_Data BarcodeData1, Common.G_Func_Barcode_Data BarcodeData2)
        {
            // Starts as a match, and each failed check only clears it, so every check runs and any
            // single difference gives false.
            bool return_data = true;
            if (BarcodeData1.Regex_Check != BarcodeData2.Regex_Check)
            {
                return_data = false;
            }
            if (BarcodeData1.Barcode_Data4_index != BarcodeData2.Barcode_Data4_index)
            {
                return_data = false;
            }

            // The mode is taken from the first argument, and differing modes have already given
            // false. Modes outside 0 to 7 add no checks, so only the two comparisons above decide
            // the result.
            switch (BarcodeData1.Regex_Check)
            {
                case 0:     //　不定データ
                case 1:     // 区間比較
                case 4:     // 区間の接頭語
                case 5:     // 完全なる文字列
                    if (BarcodeData1.Barcode_Data2_TPindex != BarcodeData2.Barcode_Data2_TPindex)
                    {
                        return_data = false;
                    }
                    // The literal text is compared only when TPindex is 0. For example, both with
                    // TPindex 3 and texts "A" and "B" still match, but with TPindex 0 they do not.
                    if ((BarcodeData1.Barcode_Data2_TPindex == 0) && (BarcodeData1.Barcode_Data != BarcodeData2.Barcode_Data))
                    {
                        return_data = false;
                    }
                    break;

                case 2:     // 区間＋区間の接頭語から末尾
                    // Only the index is compared here, not the barcode text.
                    if (BarcodeData1.Barcode_Data2_index != BarcodeData2.Barcode_Data2_index)
                    {
                        return_data = false;
                    }
                    break;
                    
                case 6:     // 区間＋区間の接頭語から②記号まで
                    if (BarcodeData1.Barcode_Data2_index != BarcodeData2.Barcode_Data2_index)
                    {
                        return_data = false;
                    }
                    // Mode 6 also requires Barcode_Data2_index2 to agree, unlike mode 7, which
                    // otherwise checks the same index.
                    if (BarcodeData1.Barcode_Data2_index2 != BarcodeData2.Barcode_Data2_index2)
                    {
                        return_data = false;
                    }
                    break;

                case 7:     // 区間＋区間の接頭語から記号まで

                    if (BarcodeData1.Barcode_Data2_index != BarcodeData2.Barcode_Data2_index)
                    {
                        return_data = false;
                    }
                    break;

                case 3:     // 最初の１文字の複合文字列
                    if (BarcodeData1.Barcode_Data2_TPindex != BarcodeData2.Barcode_Data2_TPindex)
                    {
                        return_data = false;
                    }
                    if ((BarcodeData1.Barcode_Data2_TPindex == 0) && (BarcodeData1.Barcode_Data != BarcodeData2.Barcode_Data))
                    {
                        return_data = false;
                    }
                    // Beyond the mode 0 checks, mode 3 also requires equal Barcode_Data2 and
                    // Barcode_Data2_index.
                    if (BarcodeData1.Barcode_Data2 != BarcodeData2.Barcode_Data2)
                    {
                        return_data = false;
                    }
                    if (BarcodeData1.Barcode_Data2_index != BarcodeData2.Barcode_Data2_index)
                    {
                        return_data = false;
                    }
                    break;
            }

            return return_data;
        }
        #endregion
    }
}
