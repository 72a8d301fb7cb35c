/*
 * Looks up one printer by exact Name among the WMI Win32_Printer instances and copies its status
 * text, driver name, comment and location into a PrinterDetailInfo. When no name matches, every
 * field stays null.
 */
using System.Management;

namespace DALVORIX.PrintControls
{
    /// <summary>
    /// 打印机详细信息
    /// </summary>
    public class PrinterDetailInfo
    {
        public string Status { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
        public string Location { get; set; }
    }

    public static class PrinterInfo
    {
        /// <summary>
        /// Indexed by the PrinterStatus code; codes past the table's eight entries are shown as
        /// their number.
        /// </summary>
        private static readonly string[] StatusNames = { "", "Other", "Unknown", "Ready", "Printing", "Warming up", "Stopped printing", "Offline" };

        /// <summary>
        /// 从 WMI 的 Win32_Printer 读取打印机详细信息；找不到时各项为空
        /// </summary>
        public static PrinterDetailInfo GetPrinterDetailInfo(string printerName)
        {
            PrinterDetailInfo info = new PrinterDetailInfo();
            using (ManagementClass printers = new ManagementClass("Win32_Printer"))
            {
                foreach (ManagementObject printer in printers.GetInstances())
                {
                    if ((string)printer["Name"] != printerName)
                    {
                        continue;
                    }
                    object status = printer["PrinterStatus"];
                    // A missing status counts as 0, which maps to the empty first entry; a status
                    // of 9, for example, is past the table and becomes "9".
                    int code = status == null ? 0 : System.Convert.ToInt32(status);
                    info.Status = code < StatusNames.Length ? StatusNames[code] : code.ToString();
                    info.Type = (string)printer["DriverName"];
                    info.Comment = (string)printer["Comment"];
                    info.Location = (string)printer["Location"];
                    break;
                }
            }
            return info;
        }
    }
}
