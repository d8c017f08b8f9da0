using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TArApBtype page.
    /// </summary>
    public class TArApBtypeServiceProxy : PageServiceProxy
    {
        public TArApBtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TArApBtypeService.ajax")
        {
        }
    }
}
