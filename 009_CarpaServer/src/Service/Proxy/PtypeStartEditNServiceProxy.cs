using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// PtypeStartEditNServiceProxy 
	/// </summary>
	public class PtypeStartEditNServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public PtypeStartEditNServiceProxy() :
			base("CarpaServer/CarpaServer.Service.PtypeStartEditNService.ajax")
		{
		}
		
		#region GetItemInfo(获得编辑信息)
		/// <summary>
		/// GetItemInfo(获得编辑信息)(异步调用)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The string "GetItemInfo" and the key "ptypeid" are matched by name on the server, so
			// renaming either here or there breaks the call without any compile error.
			Invoke<IHashObject>("GetItemInfo",
				new HashObject(new string[] { "ptypeid" }, ptypeid),
				onSuccess);
		}
		#endregion
		
		#region Add(新增)
		/// <summary>
		/// Add(新增)(异步调用)
		/// </summary>
		/// <param name="bdata">表开单数据</param>
		/// <param name="rate">商品开单表体数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Add(IHashObject bdata, decimal rate, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Both values travel in one parameter table, keyed "bdata" and "rate"; each key must
			// match the server method's parameter name, while the order of the two arrays only has
			// to match each other.
			Invoke<IHashObject>("Add",
				new HashObject(new string[] { "bdata","rate" }, bdata,rate),
				onSuccess);
		}
		#endregion
		
		#region ItemProduct(判断产品是否重复)
		/// <summary>
		/// ItemProduct(判断产品是否重复)(异步调用)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void ItemProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The asynchronous overload hands the bool to onSuccess; nothing is returned here, so
			// callers must not read a result right after this call.
			Invoke<bool>("ItemProduct",
				new HashObject(new string[] { "ptypeid" }, ptypeid),
				onSuccess);
		}
		
		/// <summary>
		/// ItemProduct(判断产品是否重复)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <returns>执行结果</returns>
		public bool ItemProduct(string ptypeid)
		{
			// This overload blocks the calling thread until the server answers, so calling it from
			// the UI thread freezes the page for the whole round trip.
			return Invoke<bool>("ItemProduct",
				new HashObject(new string[] { "ptypeid" }, ptypeid));
		}
		#endregion
		
		#region GoodsNumProduct(判断商品数量)
		/// <summary>
		/// GoodsNumProduct(判断商品数量)(异步调用)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GoodsNumProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("GoodsNumProduct",
				new HashObject(new string[] { "ptypeid" }, ptypeid),
				onSuccess);
		}
		
		/// <summary>
		/// GoodsNumProduct(判断商品数量)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <returns>执行结果</returns>
		public bool GoodsNumProduct(string ptypeid)
		{
			// Same blocking pattern as the async overload above, but the result comes back as the
			// return value instead of through a callback.
			return Invoke<bool>("GoodsNumProduct",
				new HashObject(new string[] { "ptypeid" }, ptypeid));
		}
		#endregion
		
		#region Account(判断仓库有效性)
		/// <summary>
		/// Account(判断仓库有效性)(异步调用)
		/// </summary>
		/// <param name="ktypeid">仓库ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Account",
				new HashObject(new string[] { "ktypeid" }, ktypeid),
				onSuccess);
		}
		
		/// <summary>
		/// Account(判断仓库有效性)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="ktypeid">仓库ID</param>
		/// <returns>执行结果</returns>
		public bool Account(string ktypeid)
		{
			// Blocking form of Account; the single key "ktypeid" must stay in step with the server
			// parameter name.
			return Invoke<bool>("Account",
				new HashObject(new string[] { "ktypeid" }, ktypeid));
		}
		#endregion
		
		#region NqtyRate(判断数量含不含税单价)
		/// <summary>
		/// NqtyRate(判断数量含不含税单价)(异步调用)
		/// </summary>
		/// <param name="ptypeid">产品ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void NqtyRate(string ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			// The result is typed as decimal, so the server method must return a value that
			// converts to decimal or the callback will not receive it.
			Invoke<decimal>("NqtyRate",
				new HashObject(new string[] { "ptypeid" }, ptypeid),
				onSuccess);
		}
		#endregion
	}
}
