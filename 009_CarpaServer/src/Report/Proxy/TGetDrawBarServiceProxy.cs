using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TGetDrawBar page.
    /// </summary>
    public class TGetDrawBarServiceProxy : PageServiceProxy
    {
        public TGetDrawBarServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TGetDrawBarService.ajax")
        {
        }
    }
}
