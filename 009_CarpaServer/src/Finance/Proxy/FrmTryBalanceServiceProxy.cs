using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmTryBalance page.
    /// </summary>
    public class FrmTryBalanceServiceProxy : PageServiceProxy
    {
        public FrmTryBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmTryBalanceService.ajax")
        {
        }
    }
}
