using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetRType page.
    /// </summary>
    public class GetRTypeServiceProxy : PageServiceProxy
    {
        public GetRTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetRTypeService.ajax")
        {
        }
    }
}
