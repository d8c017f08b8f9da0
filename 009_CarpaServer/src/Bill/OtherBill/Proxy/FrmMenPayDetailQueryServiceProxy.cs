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

        public void DelMenPayBill(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelMenPayBill", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
