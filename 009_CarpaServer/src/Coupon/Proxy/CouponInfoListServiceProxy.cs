/*
 * Proxy for the CouponInfoListService endpoint. delCouponInfo, zfCouponInfo and fzfCouponInfo each
 * send one data map and signal completion through a handler that carries no value.
 * CheckCouponBeUsed has a callback form and a returning form. Both send CouponIDs as one string
 * and yield a HashObject.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponInfoListServiceProxy : PageServiceProxy
	{
		public CouponInfoListServiceProxy()
			: base("CarpaServer/CarpaServer.Coupon.CouponInfoListService.ajax")
		{
		}

		public void delCouponInfo(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("delCouponInfo", new HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess);
		}

		public void CheckCouponBeUsed(string CouponIDs, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("CheckCouponBeUsed", new HashObject(new string[1]{"CouponIDs"}, new object[1]{CouponIDs}), onSuccess);
		}

		public IHashObject CheckCouponBeUsed(string CouponIDs)
		{
			return Invoke<IHashObject>("CheckCouponBeUsed", new HashObject(new string[1]{"CouponIDs"}, new object[1]{CouponIDs}));
		}

		/// <summary>
		/// zfCouponInfo and fzfCouponInfo send identical payloads and differ only in the method
		/// name string passed to Invoke.
		/// </summary>
		public void zfCouponInfo(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("zfCouponInfo", new HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess);
		}

		public void fzfCouponInfo(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("fzfCouponInfo", new HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess);
		}

	}
}
