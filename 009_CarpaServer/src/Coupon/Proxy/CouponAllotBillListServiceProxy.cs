/*
 * Proxy for CouponAllotBillListService with two operations. checkBillIsExists comes in callback
 * and direct-return forms that both send nbillid and read a Boolean. doDel is callback-only,
 * forwarding a par object and typing the result as int.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
    public class CouponAllotBillListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponAllotBillListServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponAllotBillListService.ajax") { }    

		
		public void checkBillIsExists(string nbillid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			
			Invoke<Boolean>("checkBillIsExists", new HashObject(new string[]{"nbillid"}, new object[]{nbillid}), onSuccess, null);			
		}

        public Boolean checkBillIsExists(string nbillid) {
			
			return Invoke<Boolean>("checkBillIsExists", new HashObject(new string[]{"nbillid"}, new object[]{nbillid}));
        }

		
		/// <summary>
		/// Unlike checkBillIsExists, doDel has no direct-return overload, so the int can only reach
		/// callers through the handler passed here.
		/// </summary>
		public void doDel(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess) {
			
			Invoke<int>("doDel", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);			
		}

	}
}
