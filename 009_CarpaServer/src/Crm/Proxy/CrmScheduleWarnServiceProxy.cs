using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the schedule warnings (Crm/CrmScheduleWarn).
    /// </summary>
    public class CrmScheduleWarnServiceProxy : PageServiceProxy
    {
        public CrmScheduleWarnServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CrmScheduleWarnService.ajax")
        {
        }
    }
}
