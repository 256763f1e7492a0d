namespace WelvaVia
{
    /// <summary>
    /// 起動条件２の ON/OFF 表示（Sel01_8_02）。
    /// </summary>
    public class Sel01_1_05_Converter : Sel01_1_02_Converter
    {
        /// <summary>
        /// Only the choice list is replaced. Each access reads the current common data, so nothing
        /// is cached.
        /// </summary>
        protected override SelectItem[] Switches
        {
            get { return MainWindow.m_CommonData.selItemOnSwitch2; }
        }
    }
}
