// Stand-in for the WinUSB access to the controller (open, bulk write and bulk read of its
// command frames). The controller's USB access is a device these machines lack, so this
// stand-in never opens a device and no transfer succeeds; since DeviceManagement finds no
// controller, CtrlUsbDevice.Ready_USB already ends in the program's own "controller not
// connected" path before any transfer is tried. It has only the members the program calls.

namespace WelvaVia
{
    /// <summary>
    /// WinUSBデバイスアクセス（スタンドイン：デバイスなし）
    /// </summary>
    public class WinUsbDevice
    {
        /// <summary>
        /// 接続デバイスの情報
        /// </summary>
        public class DeviceInfo
        {
            /// <summary>
            /// Size of the buffer one reply is read into. A real device gives its bulk-in
            /// transfer size; the stand-in uses 512 bytes, the USB 2.0 bulk packet size, which
            /// holds the longest reply lines the callers cut up (0GB and 0MA lines reach
            /// offset 508).
            /// </summary>
            public int receiveBufMaxSize = 512;
        }

        public DeviceInfo myDevInfo = new DeviceInfo();

        /// <summary>
        /// Opens the device at devicePathName. Stand-in: there is no such device.
        /// </summary>
        public bool GetDeviceHandle(string devicePathName)
        {
            return false;
        }

        /// <summary>
        /// Prepares the opened device's pipes and fills myDevInfo. Stand-in: nothing is open.
        /// </summary>
        public bool InitializeDevice()
        {
            return false;
        }

        /// <summary>
        /// Releases the device. Stand-in: nothing is open, so there is nothing to release.
        /// </summary>
        public void CloseDeviceHandle()
        {
        }

        /// <summary>
        /// Writes bytesToWrite bytes of buffer to the bulk-out pipe. Stand-in: no device.
        /// </summary>
        public bool SendViaBulkTransfer(byte[] buffer, int bytesToWrite)
        {
            return false;
        }

        /// <summary>
        /// Reads one transfer of at most bytesToRead bytes from the bulk-in pipe into buffer.
        /// Stand-in: no device, so nothing is read.
        /// </summary>
        public bool ReadViaBulkTransfer(byte[] buffer, int bytesToRead, out int bytesRead)
        {
            bytesRead = 0;
            return false;
        }
    }
}
