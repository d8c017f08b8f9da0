using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DistCenter page.
    /// </summary>
    public class DistCenterServiceProxy : PageServiceProxy
    {
        public DistCenterServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DistCenterService.ajax")
        {
        }

        public Carpa.Collections.IHashObject SaveBill(Carpa.Collections.IHashObject extendProperty)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[] { "extendProperty" }, new object[] { extendProperty }));
        }
    }
}
