using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DetailedCompare page.
    /// </summary>
    public class DetailedCompareServiceProxy : PageServiceProxy
    {
        public DetailedCompareServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DetailedCompareService.ajax")
        {
        }
    }
}
