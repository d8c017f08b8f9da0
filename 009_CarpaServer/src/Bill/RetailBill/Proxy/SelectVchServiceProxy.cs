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

        /// <summary>
        /// The lines of a retail bill.
        /// </summary>
        public void GetRetailVchDly(int vchcode, int vchtype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetRetailVchDly", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }), onSuccess);
        }
    }
}
