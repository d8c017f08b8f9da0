/*
 * Client-side caller for a goods bill service. Beyond what its base class supplies, it adds one
 * callback-only call that fetches an order bill by its numeric id.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 查价销售（电器） 客户端调用类。
	/// </summary>
	public class PriceQueryBillServiceProxy : GoodsBillServiceProxy
	{ 
		/// <summary>
		/// PriceQueryBillService客户端调用类的构造
		/// </summary>
		public PriceQueryBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.PriceQueryBillService.ajax")
        { 
		}
		/// <summary>
		/// 加载指定的订货单数据，主要用于从订货单安排草稿
		/// </summary>
		/// <param name="orderBillnumberId">订单的billnumberid</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void LoadOrderBill(System.Int32 orderBillnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// An id such as 1024 is boxed into the object array and sent under orderBillnumberId.
			// The IHashObject reply reaches the caller only through onSuccess.
			Invoke<IHashObject>(
				"LoadOrderBill",
				new HashObject(
					new string[] { "orderBillnumberId" },
					new object[] { orderBillnumberId }
				),
				onSuccess,
				null
			);
		}
	}
}
