namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「し続けると」の時間種別表示（Sel02_2_02）。
    /// </summary>
    public class Sel02_2_02_Converter : Sel02_1_02_Converter
    {
    }
}
