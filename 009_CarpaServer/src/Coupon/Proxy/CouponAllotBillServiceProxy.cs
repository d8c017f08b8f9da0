using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Coupon.Proxy
{
	///<summary>
	///class CouponAllotBillServiceProxy
	///优惠券流通单服务代理
	///</summary>
	public class CouponAllotBillServiceProxy : CouponBillServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public CouponAllotBillServiceProxy(): base("CarpaServer/CarpaServer.Coupon.CouponAllotBillService.ajax"){}
	
		///<summary>
		///根据保存对象对单据的更改，提交至服务器，单据只能修改状态为单据的标志。非 null 返回值。
		///</summary>
		///<param name="bill">需要保存的</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void SaveBill(Carpa.Collections.IHashObject bill, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The key "bill" and the method name "SaveBill" must match the server's parameter and
			// method names exactly, since the call is bound by these strings. Only an async
			// overload exists here, so callers get the saved bill through onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[1]{"bill"}, new object[1]{bill}), onSuccess, null);
		}
	
		///<summary>
		///加载流通单到缓存中，非null
		///</summary>
		///<param name="billnumberId">流通单ID值</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void LoadBill(int billnumberId, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The id is boxed into the argument table as an int under the key "billnumberId";
			// renaming the key breaks the server binding even though it still compiles.
			base.Invoke<Carpa.Collections.IHashObject>("LoadBill", new Carpa.Collections.HashObject(new string[1]{"billnumberId"}, new object[1]{billnumberId}), onSuccess, null);
		}
	
	}
}
