using Carpa.Net;

namespace CarpaServer.Bill.InvoiceBill.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillInvoice page.
    /// </summary>
    public class FoldBillInvoiceServiceProxy : PageServiceProxy
    {
        public FoldBillInvoiceServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.InvoiceBill.FoldBillInvoiceService.ajax")
        {
        }
    }
}
