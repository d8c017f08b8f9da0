using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TArApEtypeBook page.
    /// </summary>
    public class TArApEtypeBookServiceProxy : PageServiceProxy
    {
        public TArApEtypeBookServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TArApEtypeBookService.ajax")
        {
        }
    }
}
