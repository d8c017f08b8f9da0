using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// The page service of the client's VoucherAssist page.
    /// </summary>
    public class VoucherAssistServiceProxy : PageServiceProxy
    {
        public VoucherAssistServiceProxy()
            : base("CarpaServer/CarpaServer.AC.VoucherAssistService.ajax")
        {
        }
    }
}
