using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.LendBorrow.BorrowLendEditService: the lend/borrow edit page's service, called by path only.
    /// </summary>
    public class BorrowLendEditServiceProxy : PageServiceProxy
    {
        public BorrowLendEditServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendEditService.ajax")
        {
        }
    }
}
