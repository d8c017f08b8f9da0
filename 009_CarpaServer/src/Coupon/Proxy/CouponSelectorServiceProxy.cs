/*
 * Proxy for the CouponSelectorService endpoint. doFilter sends the filter text and couponType as
 * two keys and yields a HashObject, either through onSuccess or as a return value. Test sends an
 * empty HashObject and takes a handler that receives no value.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponSelectorServiceProxy : PageServiceProxy
	{
		public CouponSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Coupon.CouponSelectorService.ajax")
		{
		}

		public void doFilter(string filter, string couponType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("doFilter", new HashObject(new string[2]{"filter","couponType"}, new object[2]{filter,couponType}), onSuccess);
		}

		public IHashObject doFilter(string filter, string couponType)
		{
			return Invoke<IHashObject>("doFilter", new HashObject(new string[2]{"filter","couponType"}, new object[2]{filter,couponType}));
		}

		public void Test(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("Test", new HashObject(), onSuccess);
		}

	}
}
