using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserBillPage page.
    /// </summary>
    public class FranchiserBillPageServiceProxy : PageServiceProxy
    {
        public FranchiserBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.FranchiserBillPageService.ajax")
        {
        }
    }
}
