using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OperateBill page.
    /// </summary>
    public class OperateBillServiceProxy : PageServiceProxy
    {
        public OperateBillServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OperateBillService.ajax")
        {
        }
    }
}
