/*
 * Extends GoodsBillServiceProxy with LoadOldGaherBill and IfValidateAccount for the bill service
 * at its path. LoadOldGaherBill sends four values paired by position with four keys and returns
 * its IHashObject only through onSuccess. IfValidateAccount sends no arguments and has both a
 * callback form and a returning form.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class StGatherBillServiceProxy : GoodsBillServiceProxy
	{
		public StGatherBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.StGatherBillService.ajax")
		{
		}
	
		public void LoadOldGaherBill(String oldBillnumberid, Int32 billType, String ktypeid, String ids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("LoadOldGaherBill", new HashObject(new String[] { "oldBillnumberid","billType","ktypeid","ids" }, new Object[] { oldBillnumberid,billType,ktypeid,ids }), onSuccess, null);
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
