using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatchKW page.
    /// </summary>
    public class CheckGoodsBatchKWServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchKWServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchKWService.ajax")
        {
        }

        public void CheckPtypeJobNumber(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckPtypeJobNumber", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void DeleteInitGoodsStocks(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteInitGoodsStocks", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public System.Collections.IList GetAllGoodsBatchKuCunData(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<System.Collections.IList>("GetAllGoodsBatchKuCunData", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void ModInitGoodsStocks(Carpa.Collections.IHashObject objParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("ModInitGoodsStocks", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }), onSuccess);
        }
    }
}
