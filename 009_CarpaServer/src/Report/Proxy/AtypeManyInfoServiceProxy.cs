using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AtypeManyInfo page.
    /// </summary>
    public class AtypeManyInfoServiceProxy : PageServiceProxy
    {
        public AtypeManyInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AtypeManyInfoService.ajax")
        {
        }
    }
}
