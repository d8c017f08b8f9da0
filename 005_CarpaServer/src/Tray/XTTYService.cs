using System;
using System.Management;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Tray
{
    /// <summary>
    /// 系统体检: the server machine's parts, each read from the WMI class its method names
    /// (Win32_OperatingSystem, Win32_Processor, Win32_PhysicalMemory, Win32_DiskDrive), as the
    /// server's own machine checks read theirs (LoginService, 016's AppUtils). "checknumber" is the
    /// part's identifying value, the instances' values joined in their order; mathineInfo reads it.
    /// </summary>
    [NeedLogin]
    public class XTTYService : PageService
    {
        public static IHashObject getOperatingSystem()
        {
            return ReadPart("Win32_OperatingSystem", "SerialNumber");
        }

        public IHashObject getProcessor()
        {
            return ReadPart("Win32_Processor", "ProcessorId");
        }

        public IHashObject getPhysicalMemory()
        {
            return ReadPart("Win32_PhysicalMemory", "SerialNumber");
        }

        public IHashObject getDiskDrive()
        {
            return ReadPart("Win32_DiskDrive", "Model");
        }

        private static IHashObject ReadPart(string wmiClass, string property)
        {
            IHashObject part = new HashObject();
            string value = string.Empty;
            using (ManagementClass mc = new ManagementClass(wmiClass))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    value += Convert.ToString(mo.Properties[property].Value);
                }
            }
            part["checknumber"] = value;
            return part;
        }
    }
}
