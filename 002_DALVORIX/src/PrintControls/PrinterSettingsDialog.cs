/*
 * Shows a printer driver's own properties dialog through the Win32 spooler API and copies the
 * result back into a PrinterSettings. It opens a printer handle, takes a global DEVMODE copy of
 * the current settings, lets DocumentProperties edit that buffer in place, and on OK loads it into
 * both the printer settings and their default page settings.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace DALVORIX.PrintControls
{
    /// <summary>
    /// 打开打印机驱动的属性对话框
    /// </summary>
    public static class PrinterSettingsDialog
    {
        /// <summary>
        /// DocumentProperties mode bits: read the input buffer, prompt the user, fill the output
        /// buffer; combined they make 14.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_PROMPT = 4;
        private const int DM_IN_BUFFER = 8;
        private const int IDOK = 1;

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr printer, string deviceName, IntPtr devModeOutput, IntPtr devModeInput, int mode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalFree(IntPtr handle);

        /// <summary>
        /// Shows the driver's dialog for settings.PrinterName; on OK the settings take what the
        /// user chose. Returns whether the user pressed OK.
        /// </summary>
        public static bool OpenPrinterPropertiesDialog(IntPtr hwnd, PrinterSettings settings)
        {
            IntPtr printer;
            if (!OpenPrinter(settings.PrinterName, out printer, IntPtr.Zero))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // GetHdevmode returns a new global memory handle owned by the caller, which is why the
            // finally block frees it.
            IntPtr devMode = settings.GetHdevmode(settings.DefaultPageSettings);
            try
            {
                // The same locked pointer serves as input and output, so the dialog starts from
                // the current settings and writes its result over them.
                IntPtr pDevMode = GlobalLock(devMode);
                int result = DocumentProperties(hwnd, printer, settings.PrinterName, pDevMode, pDevMode, DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER);
                GlobalUnlock(devMode);
                if (result < 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                // A non-negative result other than IDOK means the user cancelled, and settings are
                // left untouched.
                if (result != IDOK)
                {
                    return false;
                }
                settings.SetHdevmode(devMode);
                settings.DefaultPageSettings.SetHdevmode(devMode);
                return true;
            }
            finally
            {
                GlobalFree(devMode);
                ClosePrinter(printer);
            }
        }
    }
}
