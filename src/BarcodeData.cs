using System;

namespace WelvaVia
{
    /// <summary>
    /// バーコード一致条件の値。Symbol が 0 のときは Value1 だけ、1 のときは Value1～Value2 の範囲。
    /// </summary>
    [Serializable]
    public class BarcodeData
    {
        /// <summary>0=値, 1=範囲（CommonData.BarcodeItemSymbol の添字）</summary>
        public int Symbol { get; set; }
        /// <summary>一致時の ON/OFF（CommonData.ON / OFF / NOT_USE）</summary>
        public int SwitchOnOff { get; set; }
        /// <summary>どの入力欄から来た値か（0=シリアル値比較, 1=バーコード（"SER" 信号）の比較）</summary>
        public int ValueKind { get; set; }
        /// <summary>１つ目の値</summary>
        public ValueData_DirectOrHensu Value1 { get; set; }
        /// <summary>２つ目の値</summary>
        public ValueData_DirectOrHensu Value2 { get; set; }
        /// <summary>表示名</summary>
        public string StrName { get; set; }

        public BarcodeData()
        {
            Symbol = ValueData.SYMBOL_NONE;
            SwitchOnOff = 0;
            ValueKind = 0;
            Value1 = new ValueData_DirectOrHensu();
            Value2 = new ValueData_DirectOrHensu();
            StrName = "";
        }
    }
}
