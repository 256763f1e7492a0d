using System;

namespace WelvaVia
{
    /// <summary>
    /// メモリ開放用クラス。
    /// MonitorWindow drops its many lamp panels and its polling thread when it closes, calls
    /// GC.Collect, and then disposes one of these: Dispose lets the finalizers of what that
    /// collection found run and collects once more, so the freed window's memory is given back
    /// before the main window is used again.
    /// </summary>
    public class GC_Class : IDisposable
    {
        public void Dispose()
        {
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
