using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's CashRunXMEdit page.
    /// </summary>
    public class CashRunXMEditServiceProxy : PageServiceProxy
    {
        public CashRunXMEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.CashRunXMEditService.ajax")
        {
        }
    }
}
