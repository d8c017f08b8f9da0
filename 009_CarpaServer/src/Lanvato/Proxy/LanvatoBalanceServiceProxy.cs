using Carpa.Net;

namespace CarpaServer.Lanvato.Proxy
{
    /// <summary>
    /// The page service of the client's LanvatoBalance page.
    /// </summary>
    public class LanvatoBalanceServiceProxy : PageServiceProxy
    {
        public LanvatoBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Lanvato.LanvatoBalanceService.ajax")
        {
        }
    }
}
