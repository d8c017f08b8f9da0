using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TArApDtype page.
    /// </summary>
    public class TArApDtypeServiceProxy : PageServiceProxy
    {
        public TArApDtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TArApDtypeService.ajax")
        {
        }
    }
}
