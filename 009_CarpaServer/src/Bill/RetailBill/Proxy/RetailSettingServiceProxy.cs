using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailSetting page.
    /// </summary>
    public class RetailSettingServiceProxy : PageServiceProxy
    {
        public RetailSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailSettingService.ajax")
        {
        }
    }
}
