using CarpaClientCommon;
using CarpaClientCommon.Common;
using Galbenia.Windows.Controls;
using CarpaServerCommon;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// Picks the import template for the current trade edition.
    /// </summary>
    class ImportExcel : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            string filename = string.Empty;
            switch ((CarpaServerCommon.Proxy.TraDevVersion) SysData.TraDevVersion)
            {
                case CarpaServerCommon.Proxy.TraDevVersion.HardwareAndTools:
                    filename = "五金建材.xml";
                    break;
                case CarpaServerCommon.Proxy.TraDevVersion.ClothArmour:
                    filename = "布匹皮革.xml";
                    break;
                case CarpaServerCommon.Proxy.TraDevVersion.PcCommunication:
                    filename = "电脑通讯.xml";
                    break;
                case CarpaServerCommon.Proxy.TraDevVersion.Hh2:
                   filename = "辉煌2.xml";
                    break;
                case CarpaServerCommon.Proxy.TraDevVersion.Daily:
                    filename = "快消品.xml";
                    break;
                // Editions not listed here use the same template as Hh2.
                default:
                    filename ="辉煌2.xml";
                    break;
            }

            ImportOcx.RunImport(string.Empty, filename);
        }
    }
}
