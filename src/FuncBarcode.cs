/*
 * Gives each barcode-function setting error a fixed integer code, with one enum member for each
 * checked setting, so that error slots can be looked up by value.
 */
namespace WelvaVia.Flash
{
    /// <summary>
    /// バーコードその他 (Func_Barcode_Other) のエラー表示と g_Err_Func_Barcode.Err[] の番号の対応。
    /// Main_Function.Disp_Chenge と MainWindow.CompareHighlight.cs の差異チェックが使う番号と同じ。
    /// </summary>
    public static class FuncBarcode
    {
        /// <summary>
        /// The values are set by hand and are not contiguous: no member has a value from 2 to 4.
        /// </summary>
        public enum EnumFuncErr
        {
            QR_FUNC01 = 1,      //タイムアウト
            QR_FUNC05 = 5,      //改行コード
            QR_FUNC06 = 6,      //読取り位置(1)
            QR_FUNC07 = 7,      //読取り長さ(1)
            /// <summary>
            /// From here on, the digits in a member's name do not follow its value; QR_FUNC10 is 8
            /// and QR_FUNC09 is 9.
            /// </summary>
            QR_FUNC10 = 8,      //終了コード
            QR_FUNC09 = 9,      //カウント文字(1)
            QR_FUNC11 = 10,     //カウント番号(1)
            QR_FUNC12 = 11,     //終了文字(1)
            QR_FUNC13 = 12,     //カウント後(1)
            QR_FUNC14 = 13,     //読取り位置(2)
            QR_FUNC15 = 14,     //カウント文字(2)
            QR_FUNC16 = 15,     //カウント番号(2)
            QR_FUNC17 = 16,     //カウント後(2)
            QR_FUNC18 = 17,     //読取り長さ(2)
            QR_FUNC19 = 18,     //終了文字(2)
        }
    }
}
