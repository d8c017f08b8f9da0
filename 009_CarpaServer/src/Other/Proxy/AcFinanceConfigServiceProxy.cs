using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's AcFinanceConfig page.
    /// </summary>
    public class AcFinanceConfigServiceProxy : PageServiceProxy
    {
        public AcFinanceConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Other.AcFinanceConfigService.ajax")
        {
        }
    }
}
