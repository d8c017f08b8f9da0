using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's FtypeCollectInput page.
    /// </summary>
    public class FtypeCollectInputServiceProxy : PageServiceProxy
    {
        public FtypeCollectInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.FtypeCollectInputService.ajax")
        {
        }
    }
}
