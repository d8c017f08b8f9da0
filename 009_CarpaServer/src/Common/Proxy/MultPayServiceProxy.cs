using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The multi-account payment dialog (MultPayAction): it calls nothing of its own, as
    /// BorrowLendQtyInputServiceProxy.
    /// </summary>
    [IgnoreServiceProxy]
    public class MultPayServiceProxy : PageServiceProxy
    {
        public MultPayServiceProxy()
            : base("CarpaServer/CarpaServer.Common.MultPayService.ajax")
        {
        }
    }
}
