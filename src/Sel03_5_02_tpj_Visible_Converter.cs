namespace WelvaVia
{
    /// <summary>
    /// オフ条件の TP時刻パネル（Sel03_13_00 / Sel03_14_00）の表示: type 15 (TP clock).
    /// </summary>
    public class Sel03_5_02_tpj_Visible_Converter : Sel01_1_b_Visible_Converter
    {
    }
}
