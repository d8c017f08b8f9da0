/*
 * Saves one IHashObject under "data" through the untyped Invoke, so the handler has no result
 * type.
 */
namespace CarpaServer.PriceInfo.Proxy {

	public class PriceTrackOptionsServiceProxy : Carpa.Net.PageServiceProxy {

		public PriceTrackOptionsServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackOptionsService.ajax") {}

		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}
	}
}
