using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StockLocation page.
    /// </summary>
    public class StockLocationServiceProxy : PageServiceProxy
    {
        public StockLocationServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StockLocationService.ajax")
        {
        }

        public bool HasAutoCreate(string ktypeid)
        {
            return base.Invoke<bool>("HasAutoCreate", new Carpa.Collections.HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
        }
    }
}
