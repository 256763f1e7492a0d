namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「カウントすると」の状態表示（Sel02_3_01）。
    /// </summary>
    public class Sel02_3_01_Converter : Sel02_1_01_Converter
    {
    }
}
