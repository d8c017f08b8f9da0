// Written after its twin InitGoodsStockServiceProxy and its callers: PtypeEditInputPhysicalAction (the bill-style
// entry of opening physical stock, ModInitPhysicalStocks/ModInitPhysicalStocksSL) and the page IniPhysicalStock.
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's IniPhysicalStock page (the opening physical stock, IniPhysicalStocks).
    /// </summary>
    public class IniPhysicalStockServiceProxy : PageServiceProxy
    {
        public IniPhysicalStockServiceProxy()
            : base("CarpaServer/CarpaServer.Base.IniPhysicalStockService.ajax")
        {
        }

        public void ModInitPhysicalStocksSL(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("ModInitPhysicalStocksSL", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject ModInitPhysicalStocksSL(IHashObject data)
        {
            return base.Invoke<IHashObject>("ModInitPhysicalStocksSL", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void ModInitPhysicalStocks(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("ModInitPhysicalStocks", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IHashObject ModInitPhysicalStocks(IHashObject data)
        {
            return base.Invoke<IHashObject>("ModInitPhysicalStocks", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
