using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ZhangWaiKuCun page.
    /// </summary>
    public class ZhangWaiKuCunServiceProxy : PageServiceProxy
    {
        public ZhangWaiKuCunServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ZhangWaiKuCunService.ajax")
        {
        }
    }
}
