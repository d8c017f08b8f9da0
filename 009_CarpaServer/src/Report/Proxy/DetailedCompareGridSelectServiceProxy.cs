using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DetailedCompareGridSelect page.
    /// </summary>
    public class DetailedCompareGridSelectServiceProxy : PageServiceProxy
    {
        public DetailedCompareGridSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DetailedCompareGridSelectService.ajax")
        {
        }
    }
}
