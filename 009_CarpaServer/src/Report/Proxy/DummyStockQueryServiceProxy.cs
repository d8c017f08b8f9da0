using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DummyStockQuery page.
    /// </summary>
    public class DummyStockQueryServiceProxy : PageServiceProxy
    {
        public DummyStockQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DummyStockQueryService.ajax")
        {
        }
    }
}
