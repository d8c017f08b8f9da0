using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyMakeInvoice page.
    /// </summary>
    public class BuyMakeInvoiceServiceProxy : PageServiceProxy
    {
        public BuyMakeInvoiceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyMakeInvoiceService.ajax")
        {
        }
    }
}
