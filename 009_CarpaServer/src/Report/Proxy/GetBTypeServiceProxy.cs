using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetBType page.
    /// </summary>
    public class GetBTypeServiceProxy : PageServiceProxy
    {
        public GetBTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetBTypeService.ajax")
        {
        }
    }
}
