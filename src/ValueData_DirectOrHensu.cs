using System;

namespace WelvaVia
{
    /// <summary>
    /// 直接値または変数（TP／ETHER の変数）で指定する１つの数値。
    /// Type が TYPE_VALUE のときは Value を、それ以外のときは Id 番目の変数を使う。
    /// </summary>
    [Serializable]
    public class ValueData_DirectOrHensu
    {
        // Type の値。CalculatorWindow は 1,2 を TP の変数、3,4 を ETHER の変数として扱い、
        // 表示側 (SelItemWindow, Sel01_2_03_Value_s_Converter) も同じ番号で signalTPSHOSU /
        // signalEtherSHOSU を引く。コマンドにはこの番号がそのまま１桁で書かれる。
        public const int TYPE_VALUE = 0;        // 直接値
        public const int TYPE_IN = 1;           // TP 変数（入力）
        public const int TYPE_OUT = 2;          // TP 変数（出力）
        public const int TYPE_ETHER_IN = 3;     // ETHER 変数（入力）
        public const int TYPE_ETHER_OUT = 4;    // ETHER 変数（出力）

        /// <summary>
        /// 周期（ON条件の「周期」、nType 16）の最小値。周期がまだ無いときや 0 のときに代わりに入れる値で、
        /// 周期を入力する電卓 (CalculatorWindow の Shuki) の下限 Common.D_MIN_SHUKITIME に合わせてある。
        /// </summary>
        public const double D_MIN_VALUE = Common.D_MIN_SHUKITIME;

        /// <summary>種別（TYPE_*）</summary>
        public int Type { get; set; }
        /// <summary>変数番号（0始まり）</summary>
        public int Id { get; set; }
        /// <summary>直接値</summary>
        public double Value { get; set; }
        /// <summary>小数点以下の桁数</summary>
        public int Digit { get; set; }
        /// <summary>符号（1=正, 2=負）</summary>
        public int Plus { get; set; }

        public ValueData_DirectOrHensu()
        {
            Type = TYPE_VALUE;
            Id = 0;
            Value = 0;
            Digit = 0;
            Plus = 1;
        }
    }
}
