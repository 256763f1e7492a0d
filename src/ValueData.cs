using System;

namespace WelvaVia
{
    /// <summary>
    /// タイマ・カウンタ・シリアル条件の比較値。"Value1 Symbol1 値 Symbol2 Value2" の形で、
    /// Symbol2 が SYMBOL_NONE のときは Value1 との単独比較になる。
    /// </summary>
    [Serializable]
    public class ValueData : BarcodeData
    {
        // Symbol1/Symbol2 の値。CommonData.ValueItemSymbol の添字でもあり、コマンドには
        // ValueItemSymbol[n].strCommand が書かれる。シミュレータ (Inequality_Sign) の番号
        // 1 '=', 2 '<', 3 '<=', 4 '>', 5 '>=', 6 '<>' と、表示変換器の向きの入れ替え
        // (2<->4, 3<->5) に合わせてある。
        public const int SYMBOL_NONE = 0;       // なし
        public const int SYMBOL_EQUAL = 1;      // ＝
        public const int SYMBOL_LESS = 2;       // ＜（未満）
        public const int SYMBOL_LESS_EQUAL = 3; // ≦（以下）
        public const int SYMBOL_OVER = 4;       // ＞（より大きい）
        public const int SYMBOL_OVER_EQUAL = 5; // ≧（以上）
        public const int SYMBOL_NOT_EQUAL = 6;  // ≠

        /// <summary>１つ目の比較記号</summary>
        public int Symbol1 { get; set; }
        /// <summary>２つ目の比較記号</summary>
        public int Symbol2 { get; set; }
        /// <summary>条件反転（1=しない, 2=する）</summary>
        public int Not { get; set; }

        public ValueData()
        {
            Symbol1 = SYMBOL_NONE;
            Symbol2 = SYMBOL_NONE;
            Not = 1;
        }
    }
}
