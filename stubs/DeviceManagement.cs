// Stand-in for the USB device lookup of the controller (finding the controller's device path
// and its driver). The controller's USB access is a device these machines lack, and nothing in
// the code names its interface GUID, so this stand-in finds no controller attached and reports
// its driver as not installed: CtrlUsbDevice.Ready_USB then runs the program's own
// "controller not connected" path. It has only the members the program calls.

using System;

namespace WelvaVia
{
    /// <summary>
    /// デバイスの検索（スタンドイン：コントローラなし）
    /// </summary>
    public class DeviceManagement
    {
        /// <summary>
        /// Looks for an attached controller and gives its device path. hWnd is the window that
        /// would receive the device arrival and removal notices. Stand-in: no controller is
        /// attached, so the path stays empty and the result is false.
        /// </summary>
        public bool FindDevice(IntPtr hWnd, ref string devicePathName)
        {
            devicePathName = "";
            return false;
        }

        /// <summary>
        /// Whether the controller's USB driver is installed on this PC. Stand-in: it is not.
        /// </summary>
        public bool DriverInstalled()
        {
            return false;
        }
    }
}
