using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyBill page.
    /// </summary>
    public class ModifyBillServiceProxy : PageServiceProxy
    {
        public ModifyBillServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ModifyBillService.ajax")
        {
        }
    }
}
