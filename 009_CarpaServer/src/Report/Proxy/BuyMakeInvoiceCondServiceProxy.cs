using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyMakeInvoiceCond page.
    /// </summary>
    public class BuyMakeInvoiceCondServiceProxy : PageServiceProxy
    {
        public BuyMakeInvoiceCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyMakeInvoiceCondService.ajax")
        {
        }

        /// <summary>
        /// Keeps (saveData) or clears the user's default dates of the query.
        /// </summary>
        public void SavaData(bool saveData, string userId, string beginDate, string endDate, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new[] { "saveData", "userId", "beginDate", "endDate" }, new object[] { saveData, userId, beginDate, endDate }, onSuccess);
        }
    }
}
