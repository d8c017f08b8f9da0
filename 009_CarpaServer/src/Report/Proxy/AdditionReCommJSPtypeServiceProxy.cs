using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AdditionReCommJSPtype page.
    /// </summary>
    public class AdditionReCommJSPtypeServiceProxy : PageServiceProxy
    {
        public AdditionReCommJSPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AdditionReCommJSPtypeService.ajax")
        {
        }
    }
}
