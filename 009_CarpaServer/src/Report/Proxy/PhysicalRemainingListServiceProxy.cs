using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalRemainingList page.
    /// </summary>
    public class PhysicalRemainingListServiceProxy : PageServiceProxy
    {
        public PhysicalRemainingListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalRemainingListService.ajax")
        {
        }
    }
}
