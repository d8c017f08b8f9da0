using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DeptOtherCash page.
    /// </summary>
    public class DeptOtherCashServiceProxy : PageServiceProxy
    {
        public DeptOtherCashServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DeptOtherCashService.ajax")
        {
        }
    }
}
