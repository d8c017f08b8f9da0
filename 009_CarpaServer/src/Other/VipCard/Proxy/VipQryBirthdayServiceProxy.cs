using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQryBirthday page.
    /// </summary>
    public class VipQryBirthdayServiceProxy : PageServiceProxy
    {
        public VipQryBirthdayServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQryBirthdayService.ajax")
        {
        }
    }
}
