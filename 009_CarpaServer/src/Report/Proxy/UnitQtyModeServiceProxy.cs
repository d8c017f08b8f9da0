using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UnitQtyMode page.
    /// </summary>
    public class UnitQtyModeServiceProxy : PageServiceProxy
    {
        public UnitQtyModeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UnitQtyModeService.ajax")
        {
        }
    }
}
