using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetBaseGroup page.
    /// </summary>
    public class GetBaseGroupServiceProxy : PageServiceProxy
    {
        public GetBaseGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetBaseGroupService.ajax")
        {
        }
    }
}
