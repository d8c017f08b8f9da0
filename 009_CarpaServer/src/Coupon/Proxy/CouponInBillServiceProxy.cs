/*
 * Adds export, save and load calls for the CouponInBillService page service on top of
 * CouponBillServiceProxy, passing that class the service path. Each call packs its arguments into
 * a HashObject keyed by parameter name and calls base.Invoke with onSuccess and null. All three
 * calls deliver their results only through the callback.
 */
namespace CarpaServer.Coupon.Proxy
{
	using System.Collections;
	/// <summary>
	/// 页面服务代理类
	/// </summary>
	public class CouponInBillServiceProxy : CouponBillServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public CouponInBillServiceProxy()
			: base("CarpaServer/CarpaServer.Coupon.CouponInBillService.ajax")
		{
		}
		#region 函数声明

		/// <summary>
		/// 页面服务方法代理:Export
		/// <para></para>
		/// </summary>
		/// <param name="rows">The rows.</param>
		/// <param name="usercode">The usercode.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void Export(IList rows , string usercode , Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			string method = "Export";
			// rows goes as a single IList value and usercode as a string; the string result of
			// Export reaches onSuccess.
			string[] keys = new string[] { "rows" , "usercode" };
			object[] values = new object[] { rows , usercode };

			#region 调用方法

			base.Invoke<string>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:SaveBill
		/// <para></para>
		/// </summary>
		/// <param name="bill">The bill.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void SaveBill(Carpa.Collections.IHashObject bill , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "SaveBill";
			// The bill hash is sent whole under the key "bill".
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:LoadBill
		/// <para></para>
		/// </summary>
		/// <param name="billnumberId">The billnumber id.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void LoadBill(int billnumberId , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "LoadBill";
			string[] keys = new string[] { "billnumberId" };
			// billnumberId is an int and is boxed into the object array; for an id of 42, the
			// request carries billnumberId→42.
			object[] values = new object[] { billnumberId };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		#endregion
	}
}
