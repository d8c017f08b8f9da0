/*
 * Client-side caller for the retail bill ledger service, reached through the path given to the
 * base constructor. Lookup by code and the store query each come in two overloads. One hands the
 * result to onSuccess and returns nothing. The other returns the result of Invoke directly. Saving
 * has only a callback form. Every method sends a string operation name plus a HashObject built
 * from parallel key and value arrays. The proxy passes the callers' values through without
 * checking or reshaping them.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 零售单据流水账 客户端调用类。
	/// </summary>
	public class RetailBillSelInfoServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// RetailBillSelInfoService客户端调用类的构造
		/// </summary>
		public RetailBillSelInfoServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.RetailBillSelInfoService.ajax")
        { 
		}
		/// <summary>
		/// 根据条码查找商品以及条码信息
		/// 
		/// 查询流程：
		/// （0）参考：CarpaServer4.Vch.Proxy.CarpaServer.Vch.GoodsBillServiceProxy.BillQueryBaseInfo
		/// （1）根据代码表查询出有对应销售类型的店铺
		/// （2）循环每个店铺，根据销售是否允许零售来进行物流配送，要限制可零售的商品（或允许物流配送的店铺），需要调用：CarpaServer.Vch.Proxy.CarpaServer.Vch.RetailBillSelInfoServiceProxy.QueryKtypeStype
		/// （3）循环每个店铺，物流配送的情况下，只查物流能配送的店配送中心的商品信息，需要调用：QueryDistributionStock
		/// （4）循环完成之后，如果没有价格，默认为销售类型 零售 的金额
		/// （5）循环完成之后，如果得到1条以上的数据，服务器端返回多条数据
		/// 
		/// 实际操作过程中是先从代码表中查找销售店铺，然后对店铺库存分块查找，完成之后进行合并
		/// </summary>
		/// <param name="dbtype">查询类型：GoodsInfo、BarCodeInfo、StockInfo、PriceInfo</param>
		/// <param name="queryCode">查找的关键字，多个关键字用逗号隔开</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void BillQueryBaseInfo(string dbtype, string queryCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// dbtype and queryCode are sent as given. A comma-separated queryCode such as "A,B"
			// stays one string, since this proxy does no splitting or validation.
			Invoke<IHashObject>(
				"BillQueryBaseInfo",
				new HashObject(
					new string[] { "dbtype", 
						"queryCode" },
					new object[] { dbtype, 
						queryCode }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 根据条码查找商品以及条码信息
		/// 
		/// 查询流程：
		/// （0）参考：CarpaServer4.Vch.Proxy.CarpaServer.Vch.GoodsBillServiceProxy.BillQueryBaseInfo
		/// （1）根据代码表查询出有对应销售类型的店铺
		/// （2）循环每个店铺，根据销售是否允许零售来进行物流配送，要限制可零售的商品（或允许物流配送的店铺），需要调用：CarpaServer.Vch.Proxy.CarpaServer.Vch.RetailBillSelInfoServiceProxy.QueryKtypeStype
		/// （3）循环每个店铺，物流配送的情况下，只查物流能配送的店配送中心的商品信息，需要调用：QueryDistributionStock
		/// （4）循环完成之后，如果没有价格，默认为销售类型 零售 的金额
		/// （5）循环完成之后，如果得到1条以上的数据，服务器端返回多条数据
		/// 
		/// 实际操作过程中是先从代码表中查找销售店铺，然后对店铺库存分块查找，完成之后进行合并
		/// </summary>
		/// <param name="dbtype">查询类型：GoodsInfo、BarCodeInfo、StockInfo、PriceInfo</param>
		/// <param name="queryCode">查找的关键字，多个关键字用逗号隔开</param>
		/// <returns>[Carpa.Collections.IHashObject]</returns>
		public IHashObject BillQueryBaseInfo(string dbtype, string queryCode) 
		{
			// Both arguments must be passed because neither has a default. The reply from Invoke
			// is returned unchanged.
			return Invoke<IHashObject>(
				"BillQueryBaseInfo",
				new HashObject(
					new string[] { "dbtype", 
						"queryCode" },
					new object[] { dbtype, 
						queryCode }
				)
			);
		}
		/// <summary>
		/// 查询此店铺是否可以提供物流配送（物流配送时商品的零售是由对方的后台提供）
		/// </summary>
		/// <param name="ktypeid">店铺ID</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void QueryKtypeStype(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// The store id goes under ktypeid, and the reply is delivered to onSuccess.
			Invoke<IHashObject>(
				"QueryKtypeStype",
				new HashObject(
					new string[] { "ktypeid" },
					new object[] { ktypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 查询此店铺是否可以提供物流配送（物流配送时商品的零售是由对方的后台提供）
		/// </summary>
		/// <param name="ktypeid">店铺ID</param>
		/// <returns>[Carpa.Collections.IHashObject]</returns>
		public IHashObject QueryKtypeStype(string ktypeid) 
		{
			// This overload shares its operation name and key with the callback form above, so a
			// change to one must be mirrored in the other.
			return Invoke<IHashObject>(
				"QueryKtypeStype",
				new HashObject(
					new string[] { "ktypeid" },
					new object[] { ktypeid }
				)
			);
		}
		/// <summary>
		/// 保存零售交易明细账
		/// </summary>
		/// <param name="selInfo">零售单据交易明细</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void SaveSelInfo(IHashObject selInfo, WebServiceSucceedEventHandler<System.Int32> onSuccess) 
		{
			// The selInfo object is sent whole under selInfo. The Int32 result reaches the caller
			// only through onSuccess, because no direct-return overload exists.
			Invoke<System.Int32>(
				"SaveSelInfo",
				new HashObject(
					new string[] { "selInfo" },
					new object[] { selInfo }
				),
				onSuccess,
				null
			);
		}
	}
}
