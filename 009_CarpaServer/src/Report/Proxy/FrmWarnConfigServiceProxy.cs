using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmWarnConfig page.
    /// </summary>
    public class FrmWarnConfigServiceProxy : PageServiceProxy
    {
        public FrmWarnConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmWarnConfigService.ajax")
        {
        }
    }
}
