/*
 * Wraps Export, SaveBill and LoadBill calls on the CouponOutBillService ajax path; each packs its
 * arguments into a HashObject keyed by parameter name and hands it with a typed handler to Invoke.
 */
using Carpa.Net;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponOutBillServiceProxy : CouponBillServiceProxy
	{
		/// <summary>
		/// Passes the path to the CouponBillServiceProxy constructor rather than directly to
		/// PageServiceProxy.
		/// </summary>
		public CouponOutBillServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponOutBillService.ajax")
		{}
		public void Export(IList rows, string usercode, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke("Export", new HashObject(new string[]{"rows","usercode"}, new object[]{rows,usercode}), onSuccess);
			
		}
		public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("SaveBill", new HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess);
			
		}
		public void LoadBill(int billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("LoadBill", new HashObject(new string[]{"billnumberId"}, new object[]{billnumberId}), onSuccess);
			
		}
	}
}
