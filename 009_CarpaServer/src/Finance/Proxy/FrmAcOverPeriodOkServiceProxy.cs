using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmAcOverPeriodOk page.
    /// </summary>
    public class FrmAcOverPeriodOkServiceProxy : PageServiceProxy
    {
        public FrmAcOverPeriodOkServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmAcOverPeriodOkService.ajax")
        {
        }
    }
}
