using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's frmOutPkuCun page.
    /// </summary>
    public class frmOutPkuCunServiceProxy : PageServiceProxy
    {
        public frmOutPkuCunServiceProxy()
            : base("CarpaServer/CarpaServer.Report.frmOutPkuCunService.ajax")
        {
        }
    }
}
