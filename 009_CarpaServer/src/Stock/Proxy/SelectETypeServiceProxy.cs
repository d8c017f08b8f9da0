/*
 * Proxy for the SelectETypeService address with two operations, each offered with a callback and
 * as a blocking call. doSaveBill sends a bill object and yields a non-generic IList, while
 * BillAuditing sends a bool flag and two ints and declares no result type.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// CarpaServer.Stock.SelectETypeServiceProxy
	/// </summary>
	public class SelectETypeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// SelectETypeServiceProxy类的构造函数
		/// </summary>
		public SelectETypeServiceProxy() : base("CarpaServer/CarpaServer.Stock.SelectETypeService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法doSaveBill
		///</summary>
		public void doSaveBill(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("doSaveBill", new HashObject(new string[]{"bill" }, new object[]{bill }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法doSaveBill
		///</summary>
		public IList doSaveBill(IHashObject bill)
		{
			// The blocking form returns the IList directly, so the caller must cast its elements.
			return Invoke<IList>("doSaveBill", new HashObject(new string[]{"bill" }, new object[]{bill }));
		}
		///<summary>
		///类型：Method
		///异步方法BillAuditing
		///</summary>
		public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
		{
			// Three entries come from parallel arrays, so the order ifConfirm, billIndexType,
			// billNumberId must be the same in both arrays.
			Invoke("BillAuditing", new HashObject(new string[]{"ifConfirm","billIndexType","billNumberId" }, new object[]{ifConfirm,billIndexType,billNumberId }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法BillAuditing
		///</summary>
		public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId)
		{
			// Even the blocking overload returns nothing; it calls the untyped Invoke and differs
			// from the one above only by leaving out the callback.
			Invoke("BillAuditing", new HashObject(new string[]{"ifConfirm","billIndexType","billNumberId" }, new object[]{ifConfirm,billIndexType,billNumberId }));
		}
	}
}
