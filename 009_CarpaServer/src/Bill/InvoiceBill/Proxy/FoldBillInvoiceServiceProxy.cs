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

        /// <summary>
        /// The bills to invoice that match the conditions.
        /// </summary>
        public void GetInvoiceVch(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetInvoiceVch", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The lines of the bills to invoice.
        /// </summary>
        public System.Collections.IList GetInvoiceVchDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("GetInvoiceVchDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
