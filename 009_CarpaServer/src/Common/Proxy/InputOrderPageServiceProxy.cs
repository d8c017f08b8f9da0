using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's common query-condition dialog (Common/InputOrderPage).
    /// </summary>
    public class InputOrderPageServiceProxy : PageServiceProxy
    {
        public InputOrderPageServiceProxy()
            : base("CarpaServer/CarpaServer.Common.InputOrderPageService.ajax")
        {
        }

        /// <summary>
        /// Keeps (saveData) or clears the user's default dates of the query.
        /// </summary>
        public void SavaData(bool saveData, string userId, string beginDate, string endDate, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new HashObject(new string[] { "saveData", "userId", "beginDate", "endDate" }, new object[] { saveData, userId, beginDate, endDate }), onSuccess);
        }
    }
}
