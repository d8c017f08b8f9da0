/*
 * Offers SavePriceInfo, which nests the caller's IHashObject under the one key "obj" and passes it
 * to Invoke; the Int32 result comes back only through onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceInfo.Proxy {
	public class PmPriceInfoBatchModifyServiceProxy : PageServiceProxy {
		public PmPriceInfoBatchModifyServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoBatchModifyService.ajax") { }

		public void SavePriceInfo(
			Carpa.Collections.IHashObject obj
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"SavePriceInfo"
				, new HashObject(
					new string[] {"obj"}
					, new object[] {obj})
				, onSuccess
				, null);
		}
	}
}
