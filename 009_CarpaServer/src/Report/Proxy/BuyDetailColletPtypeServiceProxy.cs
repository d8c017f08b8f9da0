using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyDetailColletPtype page.
    /// </summary>
    public class BuyDetailColletPtypeServiceProxy : PageServiceProxy
    {
        public BuyDetailColletPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyDetailColletPtypeService.ajax")
        {
        }
    }
}
