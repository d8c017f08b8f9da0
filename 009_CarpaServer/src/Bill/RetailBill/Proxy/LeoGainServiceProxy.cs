using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's LeoGain page.
    /// </summary>
    public class LeoGainServiceProxy : PageServiceProxy
    {
        public LeoGainServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.LeoGainService.ajax")
        {
        }
    }
}
