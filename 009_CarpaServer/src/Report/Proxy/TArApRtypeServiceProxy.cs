using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TArApRtype page.
    /// </summary>
    public class TArApRtypeServiceProxy : PageServiceProxy
    {
        public TArApRtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TArApRtypeService.ajax")
        {
        }
    }
}
