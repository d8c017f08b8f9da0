using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's frmSelectBill_list page.
    /// </summary>
    public class frmSelectBill_listServiceProxy : PageServiceProxy
    {
        public frmSelectBill_listServiceProxy()
            : base("CarpaServer/CarpaServer.Other.frmSelectBill_listService.ajax")
        {
        }
    }
}
