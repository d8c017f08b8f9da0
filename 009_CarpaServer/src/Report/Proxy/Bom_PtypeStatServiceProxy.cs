using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's Bom_PtypeStat page.
    /// </summary>
    public class Bom_PtypeStatServiceProxy : PageServiceProxy
    {
        public Bom_PtypeStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.Bom_PtypeStatService.ajax")
        {
        }
    }
}
