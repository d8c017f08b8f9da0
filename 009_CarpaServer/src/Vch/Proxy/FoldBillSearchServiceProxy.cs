using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillSearch page.
    /// </summary>
    public class FoldBillSearchServiceProxy : PageServiceProxy
    {
        public FoldBillSearchServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FoldBillSearchService.ajax")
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
