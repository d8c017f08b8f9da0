/*
 * Derives from MoneyBillServiceProxy instead of PageServiceProxy. It adds IfValidateAccount, which
 * sends an empty HashObject and is offered in both a callback form and a returning form.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class PayAddBillServiceProxy : MoneyBillServiceProxy
	{
		public PayAddBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.PayAddBillService.ajax")
		{
		}
	
		public void IfValidateAccount(WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IfValidateAccount", new HashObject(), onSuccess, null);
		}
	
		public Boolean IfValidateAccount()
		{
			return base.Invoke<Boolean>("IfValidateAccount", new HashObject());
		}
	}
}
