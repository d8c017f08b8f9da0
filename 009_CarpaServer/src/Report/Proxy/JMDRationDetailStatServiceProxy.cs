using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's JMDRationDetailStat page.
    /// </summary>
    public class JMDRationDetailStatServiceProxy : PageServiceProxy
    {
        public JMDRationDetailStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.JMDRationDetailStatService.ajax")
        {
        }
    }
}
