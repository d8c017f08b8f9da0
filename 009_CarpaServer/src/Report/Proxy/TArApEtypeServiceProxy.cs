using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TArApEtype page.
    /// </summary>
    public class TArApEtypeServiceProxy : PageServiceProxy
    {
        public TArApEtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TArApEtypeService.ajax")
        {
        }
    }
}
