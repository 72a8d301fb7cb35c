/*
 * Controls Windows services and the IP settings of a network adapter. StartService and StopService
 * launch the net command with the service name quoted, and they return without waiting for it to
 * finish. SwitchToDhcp and SwitchToStatic go through WMI and change only the first adapter
 * reported with IP enabled.
 */
using System;
using System.Diagnostics;
using System.Management;

namespace DORLANIA.Common
{
    public static class Net
    {
        /// <summary>
        /// 启动Windows服务
        /// </summary>
        /// <param name="serviceName">服务名称</param> 
        public static void StartService(string serviceName)
        {

            Process p = new Process();

            p.StartInfo.FileName = "net.exe";

            // QuoteArgument turns a name such as My Service into "My Service", so a name with
            // spaces stays one argument.
            p.StartInfo.Arguments = "start " + QuoteArgument(serviceName);
            p.Start();
            // Close releases only this Process object's handle while net.exe keeps running, so the
            // service may not have changed state yet when the method returns.
            p.Close();

        }

        /// <summary>
        /// 停止Windows服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void StopService(string serviceName)
        {

            Process p = new Process();

            p.StartInfo.FileName = "net.exe";

            p.StartInfo.Arguments = "stop " + QuoteArgument(serviceName);
            p.Start();
            p.Close();

        }

        /// <summary>
        /// 将服务名称作为单个命令行参数
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Embedded double quotes are removed rather than escaped, so the value cannot end the
            // quoted argument early; null or empty gives an empty argument.
            if (string.IsNullOrEmpty(value))
                return "";
            return "\"" + value.Replace("\"", "") + "\"";
        }

        /// <summary>
        /// 切换到DHCP动态获取IP
        /// </summary>
        public static void SwitchToDhcp()
        {

            ManagementBaseObject inPar = null;
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();

            // The loop stops at the first adapter with IPEnabled true; if none qualifies, nothing
            // changes.
            foreach (ManagementObject mo in moc)

                if ((bool)mo["IPEnabled"]){
                    inPar = mo.GetMethodParameters("EnableDHCP");
                    mo.InvokeMethod("EnableDHCP", inPar, null);
                    break;
                }
        }

        /// <summary>
        /// 切换到固定IP
        /// </summary>
        public static void SwitchToStatic(string ip, string subnetMask)
        {

            ManagementBaseObject inPar = null;
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
                if ((bool)mo["IPEnabled"]){

                    inPar = mo.GetMethodParameters("EnableStatic");
                    // EnableStatic takes arrays; one address and one mask are passed, so the
                    // adapter ends up with a single static address.
                    inPar["IPAddress"] = new string[] { ip };
                    inPar["SubnetMask"] = new string[] { subnetMask };

                    mo.InvokeMethod("EnableStatic", inPar, null);
                    break;
                }
        }
    }
}
