using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetListStyle page.
    /// </summary>
    public class GetListStyleServiceProxy : PageServiceProxy
    {
        public GetListStyleServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetListStyleService.ajax")
        {
        }
    }
}
