/*
 * Client proxy for the BillCouponInputService ajax path, with one call that looks up a coupon code
 * and returns its details as a hash object.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	public class BillCouponInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BillCouponInputServiceProxy() : base("CarpaServer/CarpaServer.Coupon.BillCouponInputService.ajax")
		{
		}

		/// <summary>
		/// Sends three string arguments under keys matching their names; ptypeids travels as a
		/// single string, not a collection.
		/// </summary>
		public void GetCouponCodeInfo(string couponcode, string stypeid, string ptypeids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetCouponCodeInfo", new HashObject(new string[]{"couponcode", "stypeid", "ptypeids"}, new object[]{couponcode, stypeid, ptypeids}), onSuccess);
		}
	}
}
