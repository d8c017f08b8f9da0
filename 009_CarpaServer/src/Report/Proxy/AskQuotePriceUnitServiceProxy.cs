using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AskQuotePriceUnit page.
    /// </summary>
    public class AskQuotePriceUnitServiceProxy : PageServiceProxy
    {
        public AskQuotePriceUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AskQuotePriceUnitService.ajax")
        {
        }
    }
}
