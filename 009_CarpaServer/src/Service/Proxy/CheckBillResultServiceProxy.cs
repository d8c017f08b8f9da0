using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// The page service of the client's CheckBillResult page.
    /// </summary>
    public class CheckBillResultServiceProxy : PageServiceProxy
    {
        public CheckBillResultServiceProxy()
            : base("CarpaServer/CarpaServer.Service.CheckBillResultService.ajax")
        {
        }
    }
}
