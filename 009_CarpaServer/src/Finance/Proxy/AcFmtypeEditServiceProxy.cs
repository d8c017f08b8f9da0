using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcFmtypeEdit page.
    /// </summary>
    public class AcFmtypeEditServiceProxy : PageServiceProxy
    {
        public AcFmtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcFmtypeEditService.ajax")
        {
        }
    }
}
