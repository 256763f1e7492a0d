namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の信号名称パネル（Sel03_5_00）の表示。Same test as Sel03_2_02_i_Visible_Converter.
    /// </summary>
    public class Sel03_5_02_i_Visible_Converter : Sel03_2_02_i_Visible_Converter
    {
    }
}
