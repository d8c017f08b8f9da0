using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// The page service of the client's SelectTransportBill page.
    /// </summary>
    public class SelectTransportBillServiceProxy : PageServiceProxy
    {
        public SelectTransportBillServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.SelectTransportBillService.ajax")
        {
        }
    }
}
