using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcStypeEdit page.
    /// </summary>
    public class AcStypeEditServiceProxy : PageServiceProxy
    {
        public AcStypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcStypeEditService.ajax")
        {
        }
    }
}
