using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckType page.
    /// </summary>
    public class CheckTypeServiceProxy : PageServiceProxy
    {
        public CheckTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckTypeService.ajax")
        {
        }
    }
}
