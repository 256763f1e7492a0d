namespace WelvaVia
{
    /// <summary>
    /// オフ条件の時刻パネル（Sel03_8_00 / Sel03_12_00）の表示: type 14 (clock).
    /// </summary>
    public class Sel03_2_02_TIME_Visible_Converter : Sel01_1_t_Visible_Converter
    {
    }
}
