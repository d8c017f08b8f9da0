using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's VIP card password dialog (VipPwdPLFK), opened by the
    /// batch card issue (VipCardPLFK).
    /// </summary>
    public class VipPwdPLFKServiceProxy : PageServiceProxy
    {
        public VipPwdPLFKServiceProxy()
            : base("CarpaServer/CarpaServer.VipPwdPLFKService.ajax")
        {
        }
    }
}
