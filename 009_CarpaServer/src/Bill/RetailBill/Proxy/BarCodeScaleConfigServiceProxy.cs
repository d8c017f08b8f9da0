using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's BarCodeScaleConfig page.
    /// </summary>
    public class BarCodeScaleConfigServiceProxy : PageServiceProxy
    {
        public BarCodeScaleConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.BarCodeScaleConfigService.ajax")
        {
        }
    }
}
