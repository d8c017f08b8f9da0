/*
 * Client proxy for the BuyRequestBillService endpoint. It is built on GoodsBillServiceProxy rather
 * than PageServiceProxy, so it adds CheckIsUseOrder and SetIsStop to whatever that base supplies.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class BuyRequestBillServiceProxy : GoodsBillServiceProxy {
		public BuyRequestBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyRequestBillService.ajax") { }
		public void CheckIsUseOrder(Carpa.Collections.IHashObject row, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {Invoke<bool>("CheckIsUseOrder", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }), onSuccess);}
		/// <summary>
		/// SetIsStop sends the row together with the int flag and signals completion through the
		/// non-generic handler, with no result value.
		/// </summary>
		public void SetIsStop(Carpa.Collections.IHashObject row, int flag, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("SetIsStop", new Carpa.Collections.HashObject(new string[] { "row", "flag" }, new object[] { row, flag }), onSuccess);}
	}
}
