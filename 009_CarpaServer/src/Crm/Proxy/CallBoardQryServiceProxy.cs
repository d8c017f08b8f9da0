using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the call board query (Crm/CallBoardQry).
    /// </summary>
    public class CallBoardQryServiceProxy : PageServiceProxy
    {
        public CallBoardQryServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CallBoardQryService.ajax")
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
