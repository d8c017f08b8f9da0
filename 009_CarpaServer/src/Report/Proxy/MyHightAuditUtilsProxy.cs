using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's MyHightAuditUtils page.
    /// </summary>
    public class MyHightAuditUtilsProxy : PageServiceProxy
    {
        public MyHightAuditUtilsProxy()
            : base("CarpaServer/CarpaServer.Report.MyHightAuditUtils.ajax")
        {
        }
    }
}
