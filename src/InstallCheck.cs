namespace WelvaVia
{
    /// <summary>
    /// コントローラのデバイスドライバがインストールされているかの確認。
    /// Send0RV_Main asks it after a communication time-out to choose its message: with the
    /// driver installed the user is told to check the controller and cable, without it to
    /// reinstall the driver.
    /// </summary>
    public class InstallCheck
    {
        private DeviceManagement myDeviceManagement = new DeviceManagement();

        /// <summary>
        /// true: インストール済み　false: 未インストール
        /// </summary>
        public bool _InstallCheck()
        {
            return myDeviceManagement.DriverInstalled();
        }
    }
}
