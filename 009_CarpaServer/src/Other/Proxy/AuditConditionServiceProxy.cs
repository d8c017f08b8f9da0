using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's AuditCondition page.
    /// </summary>
    public class AuditConditionServiceProxy : PageServiceProxy
    {
        public AuditConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Other.AuditConditionService.ajax")
        {
        }
    }
}
