using Carpa.Net;

namespace CarpaServer.User.Proxy
{
    /// <summary>
    /// The page service of the client's StockVchtypeManager page.
    /// </summary>
    public class StockVchtypeManagerServiceProxy : PageServiceProxy
    {
        public StockVchtypeManagerServiceProxy()
            : base("CarpaServer/CarpaServer.User.StockVchtypeManagerService.ajax")
        {
        }
    }
}
