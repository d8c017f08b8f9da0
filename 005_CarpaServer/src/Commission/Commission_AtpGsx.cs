namespace CarpaServer.Commission
{
    /// <summary>
    /// 向厂商服务上传客户数据的地址、方法与数据（BuyUtils.upUserData 用），同 ClientUtils.upLogInfo 调用的：
    /// http://（SysData 的 wsd）/CalmebexWebServer/GWS.asmx 的 upCustomerData1，数据为 AppUtils.uData()
    /// </summary>
    public static class Commission_AtpGsx
    {
        public const string uf = "upCustomerData1";

        public static string rUrl()
        {
            return "http://" + AC.AcUtils.getReIp() + "/CalmebexWebServer/GWS.asmx";
        }

        public static object[] userData()
        {
            return AppUtils.uData();
        }
    }
}
