using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserManage page.
    /// </summary>
    public class FranchiserManageServiceProxy : PageServiceProxy
    {
        public FranchiserManageServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FranchiserManageService.ajax")
        {
        }
    }
}
