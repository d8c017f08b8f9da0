using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BarbarismBill page.
    /// </summary>
    public class BarbarismBillServiceProxy : PageServiceProxy
    {
        public BarbarismBillServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BarbarismBillService.ajax")
        {
        }
    }
}
