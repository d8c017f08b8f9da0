using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AdditionReCommGoodsPtype page.
    /// </summary>
    public class AdditionReCommGoodsPtypeServiceProxy : PageServiceProxy
    {
        public AdditionReCommGoodsPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AdditionReCommGoodsPtypeService.ajax")
        {
        }
    }
}
