namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「すると」のパネル（Sel02_1_00）の表示。
    /// selItemOnSituation.nType: 0 = then, 1 = continue, 2 = count.
    /// </summary>
    public class Sel02_1_Visible_Converter : Sel02_1_02_d_Visible_Converter
    {
    }
}
