using System;
using System.Globalization;

namespace WelvaVia
{
    /// <summary>
    /// 小数点が "." の PC でも "," の PC（フランス語などの地域設定）でも同じように数値を読む。
    /// 画面の入力は PC の小数点 (CommonData.D_DP) で、ファイルや内部で作る文字列は "." で書かれるので、
    /// どちらの記号も小数点として受け付ける。
    /// </summary>
    public static class Ex_France
    {
        /// <summary>
        /// 文字列を double に変換する。"1.5" と "1,5" はどちらも 1.5 になる。
        /// 区切りが２種類ある（"1,234.5" など）ときは後ろの記号を小数点、前の記号を桁区切りとみなす。
        /// 変換できないときは false を返し、result は 0。
        /// </summary>
        public static bool TryParseFloat(string text, out double result)
        {
            result = 0;
            if (text == null)
            {
                return false;
            }
            string s = text.Trim();
            if (s.Length == 0)
            {
                return false;
            }

            int lastDot = s.LastIndexOf('.');
            int lastComma = s.LastIndexOf(',');
            if (lastDot >= 0 && lastComma >= 0)
            {
                // 後ろにある方が小数点、もう一方は桁区切りなので取り除く
                if (lastDot > lastComma)
                {
                    s = s.Replace(",", "");
                }
                else
                {
                    s = s.Replace(".", "").Replace(',', '.');
                }
            }
            else if (lastComma >= 0)
            {
                s = s.Replace(',', '.');
            }

            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }
    }
}
