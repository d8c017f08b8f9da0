using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.InvoiceBill.Proxy
{
    /// <summary>
    /// The page service of the client's InvoiceBillSearch page (the invoice bills' query period).
    /// </summary>
    public class InvoiceBillSearchServiceProxy : PageServiceProxy
    {
        public InvoiceBillSearchServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.InvoiceBill.InvoiceBillSearchService.ajax")
        {
        }

        /// <summary>Saves the operator's query period (kept only when save is ticked).</summary>
        public void SavaData(bool save, string operatorid, string begindate, string enddate, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new HashObject(new string[] { "save", "operatorid", "begindate", "enddate" }, new object[] { save, operatorid, begindate, enddate }), onSuccess);
        }
    }
}
