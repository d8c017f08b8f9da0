using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmMDRetailAnaly page.
    /// </summary>
    public class FrmMDRetailAnalyServiceProxy : PageServiceProxy
    {
        public FrmMDRetailAnalyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmMDRetailAnalyService.ajax")
        {
        }
    }
}
