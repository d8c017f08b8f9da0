using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    /// <summary>
    /// The page service of the client's commission plan selector (ReportSelectorBase/RsCommissionSelector);
    /// the page calls no method of it.
    /// </summary>
    public class RsCommissionSelectorServiceProxy : PageServiceProxy
    {
        public RsCommissionSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.ReportSelectorBase.RsCommissionSelectorService.ajax")
        {
        }
    }
}
