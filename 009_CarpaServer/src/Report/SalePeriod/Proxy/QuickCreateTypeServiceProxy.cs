using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's QuickCreateType page.
    /// </summary>
    public class QuickCreateTypeServiceProxy : PageServiceProxy
    {
        public QuickCreateTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.QuickCreateTypeService.ajax")
        {
        }
    }
}
