using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TBookArAp page.
    /// </summary>
    public class TBookArApServiceProxy : PageServiceProxy
    {
        public TBookArApServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TBookArApService.ajax")
        {
        }
    }
}
