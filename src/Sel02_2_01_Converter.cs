namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「し続けると」の状態表示（Sel02_2_01）。
    /// </summary>
    public class Sel02_2_01_Converter : Sel02_1_01_Converter
    {
    }
}
