using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the schedule list (Crm/CrmScheduleSummary).
    /// </summary>
    public class CrmScheduleSummaryServiceProxy : PageServiceProxy
    {
        public CrmScheduleSummaryServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CrmScheduleSummaryService.ajax")
        {
        }

        /// <summary>
        /// Changes the schedule (its state or warning).
        /// </summary>
        public void ModifySchedule(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModifySchedule", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
