using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetEType page.
    /// </summary>
    public class GetETypeServiceProxy : PageServiceProxy
    {
        public GetETypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetETypeService.ajax")
        {
        }
    }
}
