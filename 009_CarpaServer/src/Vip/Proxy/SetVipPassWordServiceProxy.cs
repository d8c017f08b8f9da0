/*
 * Proxy for SetVipPassWordService with one call, VIPCardUnUseful, which sends a card id and
 * reports a bool.
 */
namespace CarpaServer.Vip.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class SetVipPassWordServiceProxy : PageServiceProxy { 
		public SetVipPassWordServiceProxy():
				base("CarpaServer/CarpaServer.Vip.SetVipPassWordService.ajax") {
		}

		/// <summary>
		/// cardId is an int, boxed into the value array under the key cardId.
		/// </summary>
		public void VIPCardUnUseful(int cardId, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("VIPCardUnUseful", new HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
		}
	}
}
