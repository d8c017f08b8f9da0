using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProductionPlane page.
    /// </summary>
    public class ProductionPlaneServiceProxy : PageServiceProxy
    {
        public ProductionPlaneServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProductionPlaneService.ajax")
        {
        }

        public void GetProductPlaneD(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("GetProductPlaneD", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public bool IsHasExec(int vchCode)
        {
            return base.Invoke<bool>("IsHasExec", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
        }

        public bool IsHasPlan(int vchcode)
        {
            return base.Invoke<bool>("IsHasPlan", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
