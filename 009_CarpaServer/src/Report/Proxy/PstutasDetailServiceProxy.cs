using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PstutasDetail page.
    /// </summary>
    public class PstutasDetailServiceProxy : PageServiceProxy
    {
        public PstutasDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PstutasDetailService.ajax")
        {
        }
    }
}
