using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's SelectVch page.
    /// </summary>
    public class SelectVchServiceProxy : PageServiceProxy
    {
        public SelectVchServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.SelectVchService.ajax")
        {
        }
    }
}
