/*
 * Reports which .NET runtime is installed and where it lives, using four separate routes: a
 * registry scan, Environment.Version, RuntimeEnvironment queries, and the native
 * GetCORSystemDirectory export of mscoree.dll. The methods share no state and may be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;   //read or write registry information of computer
namespace DORLANIA.CLR
{
    /// <summary>
    /// CLR Common Class
    /// 在.NET framework的安装目录下，会存在以版本号命名的文件夹，这些文件夹中的版本就是.NET framework的版本．
    /// 而在当前应用程序所使用的CLR版本的目录，可以从当前CLR控制台程序中获取，或从系统注册表中读取．
    /// CLR控制台中版本获取调用，是从当前运行的Win32函数返回的，虽然精确但是不易理解．但从注册表中的各版本的CLR注册信息中获取版本却又较为复杂．
    /// CLR对于在环境变量中定义的路径识别要慢于直接写路径．所以幸运此处可以变通一下，直接采用Win32的方法GetCORSystemDirectory
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 使用LocalMachine下的注册表读取CLR所有版本的方法，可以通过结果来参详默认安装路径的版本
        /// SOFTWARE\Microsoft\Active Setup\Installed Components
        /// </summary>
        public static List<string> GetCLRVerisonListFromRegistry()
        {
            List<string> clrversionlist = new List<string>();
            string KeyName = @"SOFTWARE\Microsoft\Active Setup\Installed Components";
            string reviewname;
            string version;
            // If the key is absent, OpenSubKey returns null and the next line throws.
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(KeyName);
            string[] szSubItem = rkey.GetSubKeyNames();
            RegistryKey subrkey;
            foreach (string item in szSubItem)
            {
              subrkey = rkey.OpenSubKey(item);
              // GetValue(null) reads the subkey's default (unnamed) value; a non-string value
              // there would make the cast throw InvalidCastException.
              reviewname = (string)subrkey.GetValue(null);
              // Case-sensitive substring test, so only display names containing ".NET Framework"
              // exactly are kept.
              if (reviewname != null && reviewname.IndexOf(".NET Framework") >= 0)
              {
                version = (string)subrkey.GetValue("Version");
                // A name N with a Version value V gives "N (V)"; without a Version value the name
                // is added alone.
                clrversionlist.Add(reviewname + ((version != null) ? " (" + version + ")" : ""));
              }
              subrkey.Close();
             }
                rkey.Close();
                return clrversionlist;
        }
        /// <summary>
        /// 使用Environment.Version直接获取CLR版本，版本比较详细，可以通过结果来查看是否被升级
        /// 将会获得详细版本，如2.0.50727.1433,而不是1.0.3705
        /// </summary>
        public static List<string> GetCLRVersionFromRunTimeEnvironment()
        {
            List<string> clrversionlist = new List<string>();
            // Always a one-element list holding the four-part major.minor.build.revision string of
            // the running runtime.
            clrversionlist.Add(System.Environment.Version.ToString());
            return clrversionlist;
        }
        /// <summary>
        /// 采用RunTimeEnvironment的获取简略的CLR版本信息
        /// </summary>
        public static string GetCurrentRuntimeVersion()
        {
            return RuntimeEnvironment.GetSystemVersion();
        }
        /// <summary>
        /// 采用RunTimeEnvironment的方法获取当前CLR版本的目录
        /// </summary>
        public static string GetCLRSystemDirFromEnvironment()
        {
            // Returns the install directory of the CLR loaded into this process.
            return RuntimeEnvironment.GetRuntimeDirectory();
        }

        //Method from Win32 Start
        [DllImport("mscoree.dll")]
        private static extern void GetCORSystemDirectory([MarshalAs(UnmanagedType.LPTStr)]System.Text.StringBuilder Buffer, int BufferLength, ref int Length);
        //Method from Win32 End

        /// <summary>
        /// 调用Win32的方法进行获取，算是属于最精确的方法
        /// </summary>
        public static string GetCLRSystemDirViaWin32()
        {
            // The 255 capacity is passed as BufferLength, so it caps the path the native call may
            // write.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(255);
            int length = 0;
            // The length the native call writes back is not read; the result is whatever text the
            // builder holds afterwards.
            GetCORSystemDirectory(builder, builder.Capacity, ref length);
            return builder.ToString();
        }
    }
}
