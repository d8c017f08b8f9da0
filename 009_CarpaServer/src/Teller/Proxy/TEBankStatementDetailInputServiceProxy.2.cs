/*
 * Client proxy whose one call sends a bank account id string under "bankaccountid" and passes the
 * hash reply to onSuccess. It has no direct-return form.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy {
	public class TEBankStatementDetailInputServiceProxy : PageServiceProxy {

		public TEBankStatementDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEBankStatementDetailInputService.ajax") {
		}

		public void GetAccountCurrencyByBankAccount(String bankaccountid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetAccountCurrencyByBankAccount", new HashObject(new string[] { "bankaccountid" }, bankaccountid), onSuccess, null);
		}

	}

}
