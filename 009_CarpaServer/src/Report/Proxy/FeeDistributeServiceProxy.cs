using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FeeDistribute page.
    /// </summary>
    public class FeeDistributeServiceProxy : PageServiceProxy
    {
        public FeeDistributeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FeeDistributeService.ajax")
        {
        }
    }
}
