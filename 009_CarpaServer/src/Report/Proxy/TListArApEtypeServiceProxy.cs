using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TListArApEtype page.
    /// </summary>
    public class TListArApEtypeServiceProxy : PageServiceProxy
    {
        public TListArApEtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TListArApEtypeService.ajax")
        {
        }
    }
}
