using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailLock page.
    /// </summary>
    public class RetailLockServiceProxy : PageServiceProxy
    {
        public RetailLockServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailLockService.ajax")
        {
        }
    }
}
