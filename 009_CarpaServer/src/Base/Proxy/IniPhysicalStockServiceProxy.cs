// Written after its twin InitGoodsStockServiceProxy and its callers: PtypeEditInputPhysicalAction (the bill-style
// entry of opening physical stock, ModInitPhysicalStocks/ModInitPhysicalStocksSL) and the page IniPhysicalStock, which
// is InitGoodsStock's page on this service: its opening saves (ModInitGoodsStocks/SL) go to the physical stock here.
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's IniPhysicalStock page (the opening physical stock, IniPhysicalStocks).
    /// </summary>
    public class IniPhysicalStockServiceProxy : InitGoodsStockServiceProxy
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

        public override void ModInitGoodsStocksSL(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            ModInitPhysicalStocksSL(data, onSuccess);
        }

        public override void ModInitGoodsStocks(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            ModInitPhysicalStocks(data, onSuccess);
        }
    }
}
