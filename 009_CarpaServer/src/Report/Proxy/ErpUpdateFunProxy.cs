using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ErpUpdateFun page.
    /// </summary>
    public class ErpUpdateFunProxy : PageServiceProxy
    {
        public ErpUpdateFunProxy()
            : base("CarpaServer/CarpaServer.Report.ErpUpdateFun.ajax")
        {
        }
    }
}
