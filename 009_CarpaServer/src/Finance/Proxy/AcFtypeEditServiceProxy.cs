using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcFtypeEdit page.
    /// </summary>
    public class AcFtypeEditServiceProxy : PageServiceProxy
    {
        public AcFtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcFtypeEditService.ajax")
        {
        }
    }
}
