using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PStutasCount page.
    /// </summary>
    public class PStutasCountServiceProxy : PageServiceProxy
    {
        public PStutasCountServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PStutasCountService.ajax")
        {
        }
    }
}
