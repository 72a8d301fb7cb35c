/*
 * Forces a full garbage collection, waits for pending finalizers, then, on Windows NT, asks the OS
 * to trim the process's working set.
 */
using System;
using System.Runtime.InteropServices;

namespace DORLANIA.Common
{
    /// <summary>
    /// 强制释放内存类
    /// </summary>
    public class FlushMemory
    {
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);
        //强制释放内存
        public static void DoFlushMemory()
        {
            GC.Collect();       //垃圾回收
            GC.WaitForPendingFinalizers();  //清空回收队列
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to remove as many pages as it can from
                // the working set.
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
    }
}
