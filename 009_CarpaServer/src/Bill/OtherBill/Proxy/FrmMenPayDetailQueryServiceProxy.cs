using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's FrmMenPayDetailQuery page.
    /// </summary>
    public class FrmMenPayDetailQueryServiceProxy : PageServiceProxy
    {
        public FrmMenPayDetailQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.FrmMenPayDetailQueryService.ajax")
        {
        }
    }
}
