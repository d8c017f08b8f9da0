using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetDType page.
    /// </summary>
    public class GetDTypeServiceProxy : PageServiceProxy
    {
        public GetDTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetDTypeService.ajax")
        {
        }
    }
}
