using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailSettingMode page.
    /// </summary>
    public class RetailSettingModeServiceProxy : PageServiceProxy
    {
        public RetailSettingModeServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailSettingModeService.ajax")
        {
        }
    }
}
