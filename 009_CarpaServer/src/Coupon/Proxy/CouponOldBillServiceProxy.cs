/*
 * Forwards SaveUserConfigData with five strings. The key array and the values follow the same
 * order: url, loadbilltype, begindate, loadbillstate, nflag. The call uses the non-generic Invoke
 * and handler, so no value comes back.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponOldBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponOldBillServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponOldBillService.ajax")
		{
		}
		
		public void SaveUserConfigData(
		/* param */System.String url,
		/* param */System.String loadbilltype,
		/* param */System.String begindate,
		/* param */System.String loadbillstate,
		/* param */System.String nflag,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
		)
		{
			this.Invoke(
				"SaveUserConfigData",
				new Carpa.Collections.HashObject(new string[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" }, url, loadbilltype, begindate, loadbillstate, nflag),
				onSuccess
			);
		}
	}
}
