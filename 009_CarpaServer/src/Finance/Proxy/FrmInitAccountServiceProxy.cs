using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmInitAccount page.
    /// </summary>
    public class FrmInitAccountServiceProxy : PageServiceProxy
    {
        public FrmInitAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmInitAccountService.ajax")
        {
        }
    }
}
