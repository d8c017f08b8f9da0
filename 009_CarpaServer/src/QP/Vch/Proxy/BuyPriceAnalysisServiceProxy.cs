/*
 * Offers one call, GetrecPrice, which sends data under the key "data" and passes the IHashObject
 * result to onSuccess, with null as Invoke's last argument.
 */
namespace CarpaServer.QP.Vch.Proxy {
	public class BuyPriceAnalysisServiceProxy : Carpa.Net.PageServiceProxy {
        public BuyPriceAnalysisServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.BuyPriceAnalysisService.ajax") { }
        public void GetrecPrice(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetrecPrice", new Carpa.Collections.HashObject(new System.String[]{"data"}, new System.Object[]{ data }), onSuccess, null); }
    }
}
