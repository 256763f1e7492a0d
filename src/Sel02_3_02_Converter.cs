namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「カウントすると」の時間種別表示（Sel02_3_02）。
    /// </summary>
    public class Sel02_3_02_Converter : Sel02_1_02_Converter
    {
    }
}
