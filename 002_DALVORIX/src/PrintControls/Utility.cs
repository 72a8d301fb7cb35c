/*
 * Helpers for the print controls: one reports whether code is running inside a visual designer,
 * and the other lists the names of installed printers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
namespace DALVORIX.PrintControls
{
    /// <summary>
    /// 打印控件的帮助类
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 是否在设计器中
        /// </summary>
        public static bool IsInDesign
        {
            // The default of the IsInDesignMode metadata for DependencyObject is false at run time
            // and true when a designer has overridden it.
            get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(System.Windows.DependencyObject)).DefaultValue; }
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns>打印机驱动列表</returns>
        public static List<string> GetPrinterList()
        {
            List<string> Printers = new List<string>();

            try
            {
                // Each entry is a printer name, and the list is empty when no printers are
                // installed.
                foreach (String s in PrinterSettings.InstalledPrinters)
                {
                    Printers.Add(s);
                }
            }
            catch (Win32Exception ex)
            {
                throw ex;
            }   

            return Printers;
        }
    }
}
