using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetETypeXQ page.
    /// </summary>
    public class GetETypeXQServiceProxy : PageServiceProxy
    {
        public GetETypeXQServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetETypeXQService.ajax")
        {
        }
    }
}
