/*
 * Client proxy for CashBankService: the constructor fixes the .ajax service path given to
 * PageServiceProxy, and CheckGetData sends its two strings as named values and hands an int to
 * onSuccess.
 */
namespace CarpaServer.Account.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class CashBankServiceProxy : PageServiceProxy { 
		public CashBankServiceProxy():
				base("CarpaServer/CarpaServer.Account.CashBankService.ajax") {
		}

		public void CheckGetData(string Mode, string Typeid, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("CheckGetData", new HashObject(new string[] { "Mode", "Typeid" }, new object[] { Mode, Typeid }), onSuccess);
		}
	}
}
