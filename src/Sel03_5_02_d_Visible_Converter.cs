namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の時間パネル（Sel03_6_00, dTime3）の表示: type 9 (time).
    /// </summary>
    public class Sel03_5_02_d_Visible_Converter : Sel03_2_02_d_Visible_Converter
    {
    }
}
