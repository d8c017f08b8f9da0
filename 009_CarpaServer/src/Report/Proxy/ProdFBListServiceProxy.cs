using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProdFBList page.
    /// </summary>
    public class ProdFBListServiceProxy : PageServiceProxy
    {
        public ProdFBListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProdFBListService.ajax")
        {
        }

        public Carpa.Collections.IHashObject GoodsFbData(Carpa.Collections.IHashObject ht)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GoodsFbData", new Carpa.Collections.HashObject(new string[] { "ht" }, new object[] { ht }));
        }
    }
}
