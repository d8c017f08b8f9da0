/*
 * Exposes one remote call, DelVipCard, which sends the single key "nid" and hands the Int32 result
 * to the caller's onSuccess handler.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	public class VipSpXxSetListServiceProxy : PageServiceProxy {
		public VipSpXxSetListServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipSpXxSetListService.ajax") { }

		public void DelVipCard(
			string nid
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DelVipCard"
				, new HashObject(
					new string[] {"nid"}
					, new object[] {nid})
				, onSuccess
				, null);
		}
	}
}
