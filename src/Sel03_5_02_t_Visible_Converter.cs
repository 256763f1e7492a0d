namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の T1 / T2 パネル（Sel03_7_00）の表示: types 10 (T1) and 11 (T2).
    /// </summary>
    public class Sel03_5_02_t_Visible_Converter : Sel03_2_02_t_Visible_Converter
    {
    }
}
