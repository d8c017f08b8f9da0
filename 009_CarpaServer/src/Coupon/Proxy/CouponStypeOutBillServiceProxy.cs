/*
 * Proxy for the CouponStypeOutBillService endpoint, derived from CouponBillServiceProxy rather
 * than PageServiceProxy, so it also carries whatever that base declares. Export sends rows and
 * usercode and returns a string, and SaveBill sends a whole bill map. LoadBill sends an int
 * billnumberId, and both SaveBill and LoadBill answer with a HashObject.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponStypeOutBillServiceProxy : CouponBillServiceProxy
	{
		public CouponStypeOutBillServiceProxy()
			: base("CarpaServer/CarpaServer.Coupon.CouponStypeOutBillService.ajax")
		{
		}

		public void Export(IList rows, string usercode, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("Export", new HashObject(new string[2]{"rows","usercode"}, new object[2]{rows,usercode}), onSuccess);
		}

		public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("SaveBill", new HashObject(new string[1]{"bill"}, new object[1]{bill}), onSuccess);
		}

		public void LoadBill(int billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("LoadBill", new HashObject(new string[1]{"billnumberId"}, new object[1]{billnumberId}), onSuccess);
		}

	}
}
