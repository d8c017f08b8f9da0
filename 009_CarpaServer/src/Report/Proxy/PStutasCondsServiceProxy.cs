using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PStutasConds page.
    /// </summary>
    public class PStutasCondsServiceProxy : PageServiceProxy
    {
        public PStutasCondsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PStutasCondsService.ajax")
        {
        }
    }
}
