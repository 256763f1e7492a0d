using System.Runtime.InteropServices;
using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// マウスカーソル位置の取得
    /// During DragDrop.DoDragDrop WPF gets no mouse-move events, so the cursor is read from the
    /// system (GetCursorPos) instead.
    /// </summary>
    public static class CursorInfo
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetCursorPos(out POINT lpPoint);

        /// <summary>
        /// 現在のカーソル位置を window の座標（デバイス非依存単位）で返す。
        /// Falls back to the position WPF last saw when the system call fails or the window has no
        /// source yet.
        /// </summary>
        public static Point GetNowPosition(Window window)
        {
            POINT pt;
            if (window != null && PresentationSource.FromVisual(window) != null && GetCursorPos(out pt))
            {
                return window.PointFromScreen(new Point(pt.X, pt.Y));
            }
            return window != null ? System.Windows.Input.Mouse.GetPosition(window) : new Point();
        }
    }
}
