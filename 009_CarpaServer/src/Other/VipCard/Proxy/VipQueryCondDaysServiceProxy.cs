using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryCondDays page.
    /// </summary>
    public class VipQueryCondDaysServiceProxy : PageServiceProxy
    {
        public VipQueryCondDaysServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryCondDaysService.ajax")
        {
        }
    }
}
