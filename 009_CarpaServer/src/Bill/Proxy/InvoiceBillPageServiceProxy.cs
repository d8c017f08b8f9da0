using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's InvoiceBillPage page.
    /// </summary>
    public class InvoiceBillPageServiceProxy : PageServiceProxy
    {
        public InvoiceBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.InvoiceBillPageService.ajax")
        {
        }

        /// <summary>The invoice mode last used with the partner for the invoice type (0: buying, 1: selling; below zero: none).</summary>
        public int getLastInvoiceInfo(string type, string btypeid)
        {
            return Invoke<int>("getLastInvoiceInfo", new HashObject(new string[] { "type", "btypeid" }, new object[] { type, btypeid }));
        }

        /// <summary>The partner's bills still open for invoicing (the query's szbtypeid, szvchcode, szoperid, ...).</summary>
        public void GetInvoiceVch(IHashObject queryArg, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke("GetInvoiceVch", new HashObject(new string[] { "queryArg" }, new object[] { queryArg }), onSuccess);
        }
    }
}
