using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CachSel page.
    /// </summary>
    public class CachSelServiceProxy : PageServiceProxy
    {
        public CachSelServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CachSelService.ajax")
        {
        }
    }
}
