/*
 * Proxy for the save-as-scheme page that sends scheme operations to the SaveAsSchemeService ajax
 * endpoint, all of them asynchronous. Each method wraps its single argument in a HashObject under
 * a key equal to the parameter name, including the leading underscore in "_params". The two add
 * operations return a decimal and the delete returns an int. The scheme table comes back as an
 * IList, and the loaded data as an IHashObject.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SelectScheme.Proxy
{
	/// <summary>
	/// SaveAsSchemeServiceProxy 另存为方案
	/// </summary>
	public class SaveAsSchemeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public SaveAsSchemeServiceProxy() :
			base("CarpaServer/CarpaServer.SelectScheme.SaveAsSchemeService.ajax")
		{
		}
		
		#region DelData(删除体表数据)
		/// <summary>
		/// DelData(删除体表数据)(异步调用)
		/// </summary>
		/// <param name="data">本次的数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The int result is passed to onSuccess rather than returned.
			Invoke<int>("DelData",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
		#region getSchemeDataTable(获取方案数据)
		/// <summary>
		/// getSchemeDataTable(获取方案数据)(异步调用)
		/// </summary>
		/// <param name="pageParams">参数</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void getSchemeDataTable(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// pageParams is sent under the key "pageParams". The operation string is
			// "getSchemeDataTable", with a lower-case first letter, spelled exactly like the
			// method.
			Invoke<IList>("getSchemeDataTable",
				new HashObject(new string[] { "pageParams" }, pageParams),
				onSuccess);
		}
		#endregion
		
		#region LoadDatasource(获取当时的数据)
		/// <summary>
		/// LoadDatasource(获取当时的数据)(异步调用)
		/// </summary>
		/// <param name="schemeParams">参数</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void LoadDatasource(IHashObject schemeParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("LoadDatasource",
				new HashObject(new string[] { "schemeParams" }, schemeParams),
				onSuccess);
		}
		#endregion
		
		#region AddDefaultScheme(新增默认方案)
		/// <summary>
		/// AddDefaultScheme(新增默认方案)(异步调用)
		/// </summary>
		/// <param name="_params">参数</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void AddDefaultScheme(IHashObject _params, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			// The decimal result is delivered to onSuccess. AddScheme below sends the same
			// "_params" shape to a different operation.
			Invoke<decimal>("AddDefaultScheme",
				new HashObject(new string[] { "_params" }, _params),
				onSuccess);
		}
		#endregion
		
		#region AddScheme(新增方案)
		/// <summary>
		/// AddScheme(新增方案)(异步调用)
		/// </summary>
		/// <param name="_params">参数</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void AddScheme(IHashObject _params, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			Invoke<decimal>("AddScheme",
				new HashObject(new string[] { "_params" }, _params),
				onSuccess);
		}
		#endregion
		
	}
}
