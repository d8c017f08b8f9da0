using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalDistUnit page.
    /// </summary>
    public class PhysicalDistUnitServiceProxy : PageServiceProxy
    {
        public PhysicalDistUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalDistUnitService.ajax")
        {
        }
    }
}
