using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the schedule query (Crm/CrmScheduleQty).
    /// </summary>
    public class CrmScheduleQtyServiceProxy : PageServiceProxy
    {
        public CrmScheduleQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CrmScheduleQtyService.ajax")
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
