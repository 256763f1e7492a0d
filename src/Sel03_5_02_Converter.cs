namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の ON/OFF 表示（Sel03_5_02）。
    /// </summary>
    public class Sel03_5_02_Converter : Sel01_1_02_Converter
    {
        /// <summary>
        /// Same ON/OFF display as the base class, read from the switch list of off condition 2.
        /// </summary>
        protected override SelectItem[] Switches
        {
            get { return MainWindow.m_CommonData.selItemOffSwitch2; }
        }
    }
}
