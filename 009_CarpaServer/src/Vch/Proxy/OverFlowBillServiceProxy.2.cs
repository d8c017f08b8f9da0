/*
 * Client-side caller for the overflow/shortage goods bill service, adding three price operations
 * to what the base class supplies. Each operation has two overloads sharing one operation name and
 * key set. The overload taking onSuccess delivers the result there and returns nothing. The other
 * returns the result of Invoke directly. Arguments are packed into a HashObject from a key array
 * and a value array whose positions must match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 溢缺货单（不影响库存） 客户端调用类。
	/// </summary>
	public class OverFlowBillServiceProxy : GoodsBillServiceProxy
	{ 
		/// <summary>
		/// OverFlowBillService客户端调用类的构造
		/// </summary>
		public OverFlowBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.OverFlowBillService.ajax")
        { 
		}
		/// <summary>
		/// 取指定的销售类型的金额（非零售类型）
		/// </summary>
		/// <param name="data">[Carpa.Collections.IHashObject]</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void LoadPrice(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// The data object is sent as a single value under the key data, and the IHashObject
			// reply goes to onSuccess.
			Invoke<IHashObject>(
				"LoadPrice",
				new HashObject(
					new string[] { "data" },
					new object[] { data }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 取指定的销售类型的金额（非零售类型）
		/// </summary>
		/// <param name="data">[Carpa.Collections.IHashObject]</param>
		/// <returns>[Carpa.Collections.IHashObject]</returns>
		public IHashObject LoadPrice(IHashObject data) 
		{
			// Returns the reply from Invoke directly, using the same operation name and key as the
			// callback form above.
			return Invoke<IHashObject>(
				"LoadPrice",
				new HashObject(
					new string[] { "data" },
					new object[] { data }
				)
			);
		}
		/// <summary>
		/// 浏览网格的价格
		/// </summary>
		/// <param name="list">list</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void LoadListPrice(IList list, WebServiceSucceedEventHandler<IList> onSuccess) 
		{
			// The list is sent as one value under the key list, not item by item, and the reply
			// list goes to onSuccess.
			Invoke<IList>(
				"LoadListPrice",
				new HashObject(
					new string[] { "list" },
					new object[] { list }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 浏览网格的价格
		/// </summary>
		/// <param name="list">list</param>
		/// <returns>[System.Collections.IList]</returns>
		public IList LoadListPrice(IList list) 
		{
			// This overload hands back the IList from Invoke with no copy or null check of its
			// own.
			return Invoke<IList>(
				"LoadListPrice",
				new HashObject(
					new string[] { "list" },
					new object[] { list }
				)
			);
		}
		/// <summary>
		/// 批量计算明细金额及单据合计
		/// </summary>
		/// <param name="datas">单据列表</param>
		/// <param name="refreshAll">是否重新读取全部价格</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void RefreshPriceTotal(IList datas, Boolean refreshAll, WebServiceSucceedEventHandler<IList> onSuccess) 
		{
			// For RefreshPriceTotal(datas, true), the request holds datas and refreshAll = true,
			// with the bool boxed into the object array at the same position as its key.
			Invoke<IList>(
				"RefreshPriceTotal",
				new HashObject(
					new string[] { "datas", 
						"refreshAll" },
					new object[] { datas, 
						refreshAll }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 批量计算明细金额及单据合计
		/// </summary>
		/// <param name="datas">单据列表</param>
		/// <param name="refreshAll">是否重新读取全部价格</param>
		/// <returns>[System.Collections.IList]</returns>
		public IList RefreshPriceTotal(IList datas, Boolean refreshAll) 
		{
			// This direct-return form must keep the key order datas, refreshAll identical to the
			// callback form.
			return Invoke<IList>(
				"RefreshPriceTotal",
				new HashObject(
					new string[] { "datas", 
						"refreshAll" },
					new object[] { datas, 
						refreshAll }
				)
			);
		}
	}
}
