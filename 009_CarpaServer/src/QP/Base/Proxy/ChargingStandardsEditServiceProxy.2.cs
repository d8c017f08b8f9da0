/*
 * Offers SaveData, which sends data under the key "data" through base.Invoke; the Int32 result
 * reaches the caller only through onSuccess, because there is no returning form.
 */
namespace CarpaServer.QP.Base.Proxy {
	public class ChargingStandardsEditServiceProxy : Carpa.Net.PageServiceProxy {
        public ChargingStandardsEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.ChargingStandardsEditService.ajax") { }
        public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) { base.Invoke<System.Int32>("SaveData", new Carpa.Collections.HashObject(new System.String[]{"data"}, new System.Object[]{ data }), onSuccess, null); }
    }
}
