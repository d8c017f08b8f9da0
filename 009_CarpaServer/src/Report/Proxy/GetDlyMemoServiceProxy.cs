using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetDlyMemo page.
    /// </summary>
    public class GetDlyMemoServiceProxy : PageServiceProxy
    {
        public GetDlyMemoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetDlyMemoService.ajax")
        {
        }
    }
}
