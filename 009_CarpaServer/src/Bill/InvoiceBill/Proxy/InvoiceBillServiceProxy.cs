using Carpa.Net;

namespace CarpaServer.Bill.InvoiceBill.Proxy
{
    /// <summary>
    /// The page service of the client's InvoiceBill page.
    /// </summary>
    public class InvoiceBillServiceProxy : PageServiceProxy
    {
        public InvoiceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.InvoiceBill.InvoiceBillService.ajax")
        {
        }
    }
}
