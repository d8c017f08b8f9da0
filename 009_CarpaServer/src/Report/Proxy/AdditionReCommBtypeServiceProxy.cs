using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AdditionReCommBtype page.
    /// </summary>
    public class AdditionReCommBtypeServiceProxy : PageServiceProxy
    {
        public AdditionReCommBtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AdditionReCommBtypeService.ajax")
        {
        }
    }
}
