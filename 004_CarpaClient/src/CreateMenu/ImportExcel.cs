/*
 * Menu command that starts a data import after the activation check. It picks the import
 * definition file from the edition stored in SysData.TraDevVersion and hands that file to
 * ImportOcx.RunImport.
 */
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common;

namespace CarpaClient.CreateMenu
{
    class ImportExcel : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            string filename = string.Empty;
            // The stored value is cast to the proxy enum, so a number with no named member lands
            // in default.
            switch ((CarpaServer.Common.Proxy.TraDevVersion) SysData.TraDevVersion)
            {
                case CarpaServer.Common.Proxy.TraDevVersion.HardwareAndTools:
                    filename = "五金建材.xml";
                    break;
                case CarpaServer.Common.Proxy.TraDevVersion.ClothArmour:
                    filename = "布匹皮革.xml";
                    break;
                case CarpaServer.Common.Proxy.TraDevVersion.PcCommunication:
                    filename = "电脑通讯.xml";
                    break;
                case CarpaServer.Common.Proxy.TraDevVersion.Hh2:
                   filename = "辉煌2.xml";
                    break;
                case CarpaServer.Common.Proxy.TraDevVersion.Daily:
                    filename = "快消品.xml";
                    break;
                // Any unlisted edition falls back to the same file that Hh2 uses, so filename is
                // never left empty.
                default:
                    filename ="辉煌2.xml";
                    break;
            }

            ImportOcx.RunImport(string.Empty, filename);
        }
    }
}
