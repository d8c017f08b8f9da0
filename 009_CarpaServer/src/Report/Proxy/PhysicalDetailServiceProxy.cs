using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalDetail page.
    /// </summary>
    public class PhysicalDetailServiceProxy : PageServiceProxy
    {
        public PhysicalDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalDetailService.ajax")
        {
        }

        public void CurrentPhysicalQty(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            base.Invoke<decimal>("CurrentPhysicalQty", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }
    }
}
