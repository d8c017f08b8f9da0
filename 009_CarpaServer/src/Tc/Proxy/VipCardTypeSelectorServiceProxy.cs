using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardTypeSelector page.
    /// </summary>
    public class VipCardTypeSelectorServiceProxy : PageServiceProxy
    {
        public VipCardTypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.VipCardTypeSelectorService.ajax")
        {
        }
    }
}
