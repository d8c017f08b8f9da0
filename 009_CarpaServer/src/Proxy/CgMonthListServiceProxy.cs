using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's product sales month tree (CgMonthList), opened by
    /// CgMonthFxConditionInput; the report pager queries through it.
    /// </summary>
    public class CgMonthListServiceProxy : PageServiceProxy
    {
        public CgMonthListServiceProxy()
            : base("CarpaServer/CarpaServer.CgMonthListService.ajax")
        {
        }
    }
}
