/*
 * Extends CouponBillServiceProxy, handing it this service's own path. It adds three callback-only
 * calls, whose results reach the caller through onSuccess rather than as return values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponBackBillServiceProxy : CouponBillServiceProxy
	{
		/// <summary>
		/// The path goes to CouponBillServiceProxy rather than straight to PageServiceProxy. This
		/// proxy is thus bound to its own path while inheriting the parent's members.
		/// </summary>
		public CouponBackBillServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponBackBillService.ajax")
		{
		}
		
		public void SaveBill(
		/* param */Carpa.Collections.IHashObject bill,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess
		)
		{
			this.Invoke<Carpa.Collections.IHashObject>(
				"SaveBill",
				new Carpa.Collections.HashObject(new string[] { "bill" }, bill),
				onSuccess
			);
		}
		
		/// <summary>
		/// The bill number id travels as an Int32 under the key "billnumberId".
		/// </summary>
		public void LoadBill(
		/* param */System.Int32 billnumberId,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess
		)
		{
			this.Invoke<Carpa.Collections.IHashObject>(
				"LoadBill",
				new Carpa.Collections.HashObject(new string[] { "billnumberId" }, billnumberId),
				onSuccess
			);
		}
		
		/// <summary>
		/// Sends the IHashObject under the key "par" and receives an IList through onSuccess.
		/// </summary>
		public void doLoadCouponOutBill(
		/* param */Carpa.Collections.IHashObject par,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"doLoadCouponOutBill",
				new Carpa.Collections.HashObject(new string[] { "par" }, par),
				onSuccess
			);
		}
	}
}
