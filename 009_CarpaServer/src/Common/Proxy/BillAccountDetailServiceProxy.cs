using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's bill account detail page (Common/BillAccountDetail); the
    /// page calls no method of it.
    /// </summary>
    public class BillAccountDetailServiceProxy : PageServiceProxy
    {
        public BillAccountDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BillAccountDetailService.ajax")
        {
        }
    }
}
