using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's InitGoodsStock page.
    /// </summary>
    public class InitGoodsStockServiceProxy : PageServiceProxy
    {
        public InitGoodsStockServiceProxy()
            : base("CarpaServer/CarpaServer.Base.InitGoodsStockService.ajax")
        {
        }

        /// <summary>
        /// The page service of a page on this one's model (IniPhysicalStockServiceProxy), at its own path.
        /// </summary>
        protected InitGoodsStockServiceProxy(string path)
            : base(path)
        {
        }

        public void CheckDate(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckDate", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
        }

        public virtual void ModInitGoodsStocksSL(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("ModInitGoodsStocksSL", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject ModInitGoodsStocksSL(IHashObject data)
        {
            return base.Invoke<IHashObject>("ModInitGoodsStocksSL", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public virtual void ModInitGoodsStocks(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("ModInitGoodsStocks", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject ModInitGoodsStocks(IHashObject data)
        {
            return base.Invoke<IHashObject>("ModInitGoodsStocks", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public IHashObject GetPtypeInfo(string ptypeid)
        {
            return base.Invoke<IHashObject>("GetPtypeInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        public void ModSideQtySL(string ptypeid, string ktypeid, IList details, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModSideQtySL", new HashObject(new string[] { "ptypeid", "ktypeid", "details" }, new object[] { ptypeid, ktypeid, details }), onSuccess);
        }

        public void ModSideQty(string ptypeid, string ktypeid, decimal qty, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModSideQty", new HashObject(new string[] { "ptypeid", "ktypeid", "qty" }, new object[] { ptypeid, ktypeid, qty }), onSuccess);
        }
    }
}
